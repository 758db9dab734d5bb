/*
 * A timed popup balloon. Each constructor sizes its rectangle to the text, picks a font by screen
 * type and builds HTML markup, and Draw renders it on every call. displayTime and Tag are only
 * stored here for the caller to use.
 */
using UnityEngine;
using IxtaFen;

partial class SkillBalloon
{

	internal float displayTime;
	Rect rect;
	GUIStyle m_Style;
	internal string text;
	bool isSimple;
	HTMLContent m_HTMLContent;
	internal object Tag;
	

	/// <summary>
	/// Shows "value1 / value2" in three colours. The width is measured on the plain text plus 25 px
	/// of padding on 800x480 screens and 40 px otherwise, and the height grows by 10.
	/// </summary>
	internal SkillBalloon(string value1,string value2,float time,Rect rc,object _tag)
	{
		text=string.Empty;
		m_HTMLContent=new HTMLContent();
		isSimple=true;
		m_Style=StyleSkinManager.GetStyle("SkillAddBaloon",null);
		string font=ScreenScaler.GetScreenType()==EScreenTypes.screen800x480? "font_6":"font_5";
		int bounds=ScreenScaler.GetScreenType()==EScreenTypes.screen800x480?25:40;
		// The font is set on the style object returned by StyleSkinManager before CalcSize, so the
		// measurement uses that font.
		m_Style.font=(Font)ResourceCache.Load(font);
		Tag=_tag;		
		displayTime=time;
		rect=rc;		
		rect.width=m_Style.CalcSize(new GUIContent(value1+" / "+value2)).x+bounds;
		rect.height+=10;
		m_HTMLContent.Rect=rect;
		m_HTMLContent.HtmlText="<v style=SkillAddBaloon;><f><f><h expwidth=true;><t font="+font+";text=[c:#dc66c2ff]"+value1+"[c:#000000ff]/ [c:#00cc00ff]"+value2+";></h><f></v>";
	}

	internal SkillBalloon(string value,float time,Rect rc,object _tag)
	{
		text=string.Empty;
		m_HTMLContent=new HTMLContent();
		isSimple=true;
		m_Style=StyleSkinManager.GetStyle("SkillAddBaloon",null);
		string font=ScreenScaler.GetScreenType()==EScreenTypes.screen800x480? "font_6":"font_5";
		m_Style.font=(Font)ResourceCache.Load(font);
		Tag=_tag;
		displayTime=time;
		rect=rc;		
		// The single-value form uses a fixed 30 px of padding regardless of screen type.
		rect.width=m_Style.CalcSize(new GUIContent(value)).x+30f;
		rect.height+=10;
		m_HTMLContent.Rect=rect;
		m_HTMLContent.HtmlText="<v style=SkillAddBaloon;><f><f><h><t font="+font+";text=[c:#000000ff]"+value+";></h><f></v>";
	}


	internal void Draw()
	{
		// Both constructors set isSimple to true, so balloons built by them are drawn from
		// m_HTMLContent.
		if(isSimple)
		{
			m_HTMLContent.Draw();
		}
		else
		{
			GUI.Label(rect,text,m_Style);
		}			
	}
}
