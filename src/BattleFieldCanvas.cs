/*
 * Builds an 800 by 480 canvas of hero and opponent elements in code. The constructor calls Init,
 * which creates each element, sets its name, rect, layout, colours, styles and resources, and then
 * registers it with AddElement. The public fields keep the references to the elements created. The
 * elements come in mirrored hero and opponent pairs (a bar, an icon, a label and a panel for each
 * side), plus a background, three animation layers and a skip button. Fonts and textures are
 * requested from ResourceCache, with a separate load callback for each element.
 */
using UnityEngine;
using IxtaFen;

[SourceMarker]
public partial class BattleFieldCanvas: IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;
	public AnimationsGUI AnimationsGUIHero;
	public AnimationsGUI AnimationsGUIOpponent;
	public AnimationsGUI AnimationsGUIEffects;
	public ButtonColored ButtonSkip;
	public ProgressBarColored ProgressBarHero;
	public ProgressBarColored ProgressBarOpponent;
	public DrawTextureGraphics DrawTexture;
	public DrawTextureGraphics DrawTexture_1;
	public Label Label_Hero;
	public Label Label_Opponent;
	public PanelBoost DesignRect_Hero;
	public PanelBoost DesignRect_Opponent;
	/// <summary>
	/// Init runs from the constructor, so every field is set once an instance exists. Calling Init
	/// again creates a new set of elements, calls AddElement for each one and points the fields at
	/// the new objects.
	/// </summary>
	public BattleFieldCanvas()
	{
		Init();
	}
	public void Init()
	{
		// The canvas size. Every ParentRect below repeats this 800 by 480 as its width and height,
		// so those copies have to be edited along with it.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "BattleField";
		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		{
			DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
			// This uses the same 0,0,100,100 relative rect as the three AnimationsGUI layers
			// below, so these four elements share one area.
			DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
			DrawTextureAnimBg.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			DrawTextureAnimBg.Text = "SKIP";
			DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
			DrawTextureAnimBg.ParentRect = new Rect(433f, 236f, 800f, 480f);
			DrawTextureAnimBg.TextureName = "arena_bg";
			DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
			DrawTextureAnimBg.LocaleID = ClientTextId.BTN_SKIP;
			DrawTextureAnimBg.Rotation = 0f;
			DrawTextureAnimBg.HandleClick = false;
			AddElement(DrawTextureAnimBg);
		}
		// The three AnimationsGUI layers have identical settings and differ only by field and
		// ElementName. Each passes its current Style as the second argument to GetStyle when it
		// takes the box style.
		AnimationsGUIHero = new AnimationsGUI(this);
		{
			AnimationsGUIHero.ElementName = "AnimationsGUIHero";
			AnimationsGUIHero.Rect = new Rect(0f, 0f, 100f, 100f);
			AnimationsGUIHero.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			AnimationsGUIHero.Text = "AnimationsGUI";
			AnimationsGUIHero.Color = new Color(1f, 1f, 1f, 1f);
			AnimationsGUIHero.ParentRect = new Rect(433f, 236f, 800f, 480f);
			AnimationsGUIHero.Rotation = 0f;
			AnimationsGUIHero.Style = StyleSkinManager.GetStyle("box",AnimationsGUIHero.Style);
			AnimationsGUIHero.HandleClick = false;
			AddElement(AnimationsGUIHero);
		}
		AnimationsGUIOpponent = new AnimationsGUI(this);
		{
			AnimationsGUIOpponent.ElementName = "AnimationsGUIOpponent";
			AnimationsGUIOpponent.Rect = new Rect(0f, 0f, 100f, 100f);
			AnimationsGUIOpponent.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			AnimationsGUIOpponent.Text = "AnimationsGUI";
			AnimationsGUIOpponent.Color = new Color(1f, 1f, 1f, 1f);
			AnimationsGUIOpponent.ParentRect = new Rect(433f, 236f, 800f, 480f);
			AnimationsGUIOpponent.Rotation = 0f;
			AnimationsGUIOpponent.Style = StyleSkinManager.GetStyle("box",AnimationsGUIOpponent.Style);
			AnimationsGUIOpponent.HandleClick = false;
			AddElement(AnimationsGUIOpponent);
		}
		AnimationsGUIEffects = new AnimationsGUI(this);
		{
			AnimationsGUIEffects.ElementName = "AnimationsGUIEffects";
			AnimationsGUIEffects.Rect = new Rect(0f, 0f, 100f, 100f);
			AnimationsGUIEffects.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			AnimationsGUIEffects.Text = "AnimationsGUI";
			AnimationsGUIEffects.Color = new Color(1f, 1f, 1f, 1f);
			AnimationsGUIEffects.ParentRect = new Rect(433f, 236f, 800f, 480f);
			AnimationsGUIEffects.Rotation = 0f;
			AnimationsGUIEffects.Style = StyleSkinManager.GetStyle("box",AnimationsGUIEffects.Style);
			AnimationsGUIEffects.HandleClick = false;
			AddElement(AnimationsGUIEffects);
		}
		ButtonSkip = new ButtonColored(this);
		{
			ButtonSkip.ElementName = "ButtonSkip";
			// x 40 plus width 20 ends at 60, which leaves 40 on each side, so the button is
			// centred horizontally. Vertically it spans 89.05 to about 98.45.
			ButtonSkip.Rect = new Rect(40f, 89.05f, 20f, 9.400002f);
			ButtonSkip.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			ButtonSkip.Text = "SKIP";
			ButtonSkip.Color = new Color(0f, 1f, 0f, 1f);
			ButtonSkip.ParentRect = new Rect(433f, 236f, 800f, 480f);
			ButtonSkip.AutoSize = ElementBase.AutoSizeMode.ExpandWidth;
			ButtonSkip.AutoSizeAnchor = ElementBase.AutoSizeAnchorType.MiddleCenter;
			ButtonSkip.AutoSizeMinScale = new Vector2(10f, 10f);
			ButtonSkip.AutoSizeMaxScale = new Vector2(800f, 800f);
			ButtonSkip.HandleClick = false;
			ButtonSkip.LabelStyle = StyleSkinManager.GetStyle("label",ButtonSkip.LabelStyle);
			ButtonSkip.AudioClipName = "ui_click";
			ButtonSkip.EColor = PlayerAttribute.green;
			ButtonSkip.BorderLeft = 50;
			ButtonSkip.BorderRight = 50;
			ButtonSkip.BorderTop = 20;
			ButtonSkip.BorderBottom = 20;
			// OnButtonSkipFontLoaded is wrapped with a null second argument. Every resource load
			// in this canvas follows the same pattern.
			ResourceCallback t_ButtonSkipFontCallback = new ResourceCallback(new LoadCallback(OnButtonSkipFontLoaded), null);
			// The cast requires Load to return a Font or null; any other object type throws
			// InvalidCastException.
			ButtonSkip.Font = (Font)ResourceCache.Load("font_6",t_ButtonSkipFontCallback);
			ButtonSkip.TextColor = new Color(1f, 1f, 1f, 1f);
			ButtonSkip.Alignment =TextAnchor.MiddleCenter;
			ButtonSkip.LocaleID = ClientTextId.BTN_SKIP;
			ButtonSkip.Rotation = 0f;
			AddElement(ButtonSkip);
		}
		ProgressBarHero = new ProgressBarColored(this);
		{
			ProgressBarHero.ElementName = "ProgressBarHero";
			// The hero bar spans x 5 to 30. The opponent bar spans 70 to 95, which mirrors it with
			// each bar 5 in from its edge, and both use top 2 and height 5.
			ProgressBarHero.Rect = new Rect(5f, 2f, 25f, 5f);
			ProgressBarHero.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			ProgressBarHero.Text = string.Empty;
			ProgressBarHero.Color = new Color(1f, 1f, 1f, 1f);
			ProgressBarHero.ParentRect = new Rect(433f, 236f, 800f, 480f);
			// The bar starts at 50 of 100, a ratio of 0.5. Both bars share this initial value, the
			// red EColor and 6-unit borders.
			ProgressBarHero.Value = 50f;
			ProgressBarHero.MaxValue = 100f;
			ProgressBarHero.WriteValueInPercent = false;
			ProgressBarHero.Padding = 1.5f;
			ProgressBarHero.BorderLeft = 6;
			ProgressBarHero.BorderRight = 6;
			ProgressBarHero.BorderTop = 6;
			ProgressBarHero.BorderBottom = 6;
			ProgressBarHero.LabelStyle = StyleSkinManager.GetStyle("label",ProgressBarHero.LabelStyle);
			ProgressBarHero.PaddingStyle = ElementBase.EPaddingStyle.Both;
			ProgressBarHero.WriteValue = false;
			ProgressBarHero.EColor = PlayerAttribute.red;
			ProgressBarHero.Rotation = 0f;
			ProgressBarHero.Style = StyleSkinManager.GetStyle("ProgressBarColored",ProgressBarHero.Style);
			ProgressBarHero.HandleClick = false;
			AddElement(ProgressBarHero);
		}
		ProgressBarOpponent = new ProgressBarColored(this);
		{
			ProgressBarOpponent.ElementName = "ProgressBarOpponent";
			ProgressBarOpponent.Rect = new Rect(70f, 2f, 25f, 5f);
			ProgressBarOpponent.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			ProgressBarOpponent.Text = string.Empty;
			ProgressBarOpponent.Color = new Color(1f, 1f, 1f, 1f);
			ProgressBarOpponent.ParentRect = new Rect(433f, 236f, 800f, 480f);
			ProgressBarOpponent.Value = 50f;
			ProgressBarOpponent.MaxValue = 100f;
			ProgressBarOpponent.WriteValueInPercent = false;
			ProgressBarOpponent.Padding = 1.5f;
			ProgressBarOpponent.BorderLeft = 6;
			ProgressBarOpponent.BorderRight = 6;
			ProgressBarOpponent.BorderTop = 6;
			ProgressBarOpponent.BorderBottom = 6;
			ProgressBarOpponent.LabelStyle = StyleSkinManager.GetStyle("label",ProgressBarOpponent.LabelStyle);
			ProgressBarOpponent.PaddingStyle = ElementBase.EPaddingStyle.Both;
			ProgressBarOpponent.WriteValue = false;
			ProgressBarOpponent.EColor = PlayerAttribute.red;
			ProgressBarOpponent.Rotation = 0f;
			ProgressBarOpponent.Style = StyleSkinManager.GetStyle("ProgressBarColored",ProgressBarOpponent.Style);
			ProgressBarOpponent.HandleClick = false;
			AddElement(ProgressBarOpponent);
		}
		DrawTexture = new DrawTextureGraphics(this);
		{
			DrawTexture.ElementName = "DrawTexture";
			// This icon spans x 1 to 4, just left of the hero bar at 5. DrawTexture_1 at 96 to 99
			// sits just right of the opponent bar, which ends at 95. Both icons load health_2.
			DrawTexture.Rect = new Rect(1f, 2.175f, 3f, 5f);
			DrawTexture.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			DrawTexture.Text = "DrawTexture";
			DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
			DrawTexture.ParentRect = new Rect(433f, 236f, 800f, 480f);
			DrawTexture.border = new RectOffset(0, 0, 0, 0);
			ResourceCallback t_DrawTextureCallback = new ResourceCallback(new LoadCallback(OnDrawTextureLoaded), null);
			DrawTexture.Texture = (Texture2D)ResourceCache.Load("health_2",t_DrawTextureCallback);
			DrawTexture.Rotation = 0f;
			DrawTexture.HandleClick = false;
			AddElement(DrawTexture);
		}
		DrawTexture_1 = new DrawTextureGraphics(this);
		{
			DrawTexture_1.ElementName = "DrawTexture_1";
			DrawTexture_1.Rect = new Rect(96f, 1.991667f, 3f, 5f);
			DrawTexture_1.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			DrawTexture_1.Text = "DrawTexture";
			DrawTexture_1.Color = new Color(1f, 1f, 1f, 1f);
			DrawTexture_1.ParentRect = new Rect(433f, 236f, 800f, 480f);
			DrawTexture_1.border = new RectOffset(0, 0, 0, 0);
			ResourceCallback t_DrawTexture1Callback = new ResourceCallback(new LoadCallback(OnDrawTexture1Loaded), null);
			DrawTexture_1.Texture = (Texture2D)ResourceCache.Load("health_2",t_DrawTexture1Callback);
			DrawTexture_1.Rotation = 0f;
			DrawTexture_1.HandleClick = false;
			AddElement(DrawTexture_1);
		}
		Label_Hero = new Label(this);
		{
			Label_Hero.ElementName = "Label_Hero";
			Label_Hero.Rect = new Rect(5f, 9f, 25f, 10.1f);
			Label_Hero.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			Label_Hero.Text = "Label";
			Label_Hero.Color = new Color(1f, 1f, 1f, 1f);
			Label_Hero.ParentRect = new Rect(433f, 236f, 800f, 480f);
			// The Russian locale selects font_6 and every other locale gets font_8. Label_Opponent
			// makes the same choice inline, so both labels must be changed together to keep their
			// fonts matching.
			string t_FontName = "font_8";
			if(Locale.GetCurrentLocaleInt() == (int)SystemLanguage.Russian)
			{
				t_FontName = "font_6";
			}
			ResourceCallback t_LabelHeroFontCallback = new ResourceCallback(new LoadCallback(OnLabelHeroFontLoaded), null);
			Label_Hero.Font = (Font)ResourceCache.Load(t_FontName,t_LabelHeroFontCallback);
			Label_Hero.TextColor = new Color(1f, 1f, 1f, 1f);
			Label_Hero.Alignment =TextAnchor.UpperCenter;
			Label_Hero.Rotation = 0f;
			Label_Hero.Style = StyleSkinManager.GetStyle("label",Label_Hero.Style);
			// The two labels are the only elements in this canvas with HandleClick set to true.
			Label_Hero.HandleClick = true;
			AddElement(Label_Hero);
		}
		Label_Opponent = new Label(this);
		{
			Label_Opponent.ElementName = "Label_Opponent";
			// This sits under the opponent bar: same x 70 and width 25, starting at y 9 below the
			// bar's 2 to 7.
			Label_Opponent.Rect = new Rect(70f, 9f, 25f, 10.1f);
			Label_Opponent.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			Label_Opponent.Text = "Label";
			Label_Opponent.Color = new Color(1f, 1f, 1f, 1f);
			Label_Opponent.ParentRect = new Rect(433f, 236f, 800f, 480f);
			ResourceCallback t_LabelOpponentFontCallback = new ResourceCallback(new LoadCallback(OnLabelOpponentFontLoaded), null);
			Label_Opponent.Font = (Font)ResourceCache.Load(Locale.GetCurrentLocaleInt() == (int)SystemLanguage.Russian ? "font_6" : "font_8",t_LabelOpponentFontCallback);
			Label_Opponent.TextColor = new Color(1f, 1f, 1f, 1f);
			Label_Opponent.Alignment =TextAnchor.UpperCenter;
			Label_Opponent.Rotation = 0f;
			Label_Opponent.Style = StyleSkinManager.GetStyle("label",Label_Opponent.Style);
			Label_Opponent.HandleClick = true;
			AddElement(Label_Opponent);
		}
		DesignRect_Hero = new PanelBoost(this);
		{
			DesignRect_Hero.ElementName = "DesignRect_Hero";
			// The hero panel spans x 1.7 to 37.7 and the opponent panel spans 62.2 to 98.2. Both
			// sit at y 91 with height 10.
			DesignRect_Hero.Rect = new Rect(1.7f, 91f, 36f, 10f);
			DesignRect_Hero.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			DesignRect_Hero.HandleClick = false;
			AddElement(DesignRect_Hero);
		}
		DesignRect_Opponent = new PanelBoost(this);
		{
			DesignRect_Opponent.ElementName = "DesignRect_Opponent";
			DesignRect_Opponent.Rect = new Rect(62.2f, 91f, 36f, 10f);
			DesignRect_Opponent.LayoutMode =ElementBase.ElementLayoutMode.Relative;
			DesignRect_Opponent.HandleClick = false;
			AddElement(DesignRect_Opponent);
		}
	}
}
