/*
 * Draws a single piece of text with a per-label GUIStyle built from the shared Style plus this
 * label's font, text color and alignment. Every constructor, setter and style change calls
 * ApplyStyle to rebuild that style. Setting FontName starts a font load through ResourceLoader,
 * and the loaded font is folded in the same way.
 */
using UnityEngine;
namespace IxtaFen
{
	[ElementAttribute]
	public class Label : ElementBase
	{
		private string m_LabelElementName = "Label";
		/// <summary>
		/// Style actually passed to GUI.Label; replaced wholesale by each ApplyStyle call.
		/// </summary>
		private GUIStyle m_LabelStyle;
		private Font m_LabelFont;
		private Color m_TextColor = Color.white;
		private TextAnchor m_Alignment = TextAnchor.MiddleCenter;
		private string m_FontName;
		
		public Label() : base()
		{
			// Looks up the "label" style, passing the current Style, then builds the drawing style
			// so a new label can draw immediately.
			Style = StyleFactory.GetStyle("label", Style);
			ApplyStyle();
		}
				
		public Label(Canvas parentCanvas) : base()
		{
			Style = StyleFactory.GetStyle("label", Style);
			ParentCanvas = parentCanvas;
			ApplyStyle();
		}
				
		public Label(Label original) : base(original)
		{
			Style = StyleFactory.GetStyle("label", Style);
			ApplyStyle();
		}
		
		public override string ElementName 
		{
			get { return m_LabelElementName; }
			set { m_LabelElementName = value; }
		}
		public  Font Font
		{
			get { return m_LabelFont; }
			set 
			{ 
				m_LabelFont = value;
				ApplyStyle();
			}
		}
		public string FontName
		{
			get { return m_FontName;}
			set
			{ 
				m_FontName = value;
				StartLoadFont ();
			}
		}
		public Color TextColor
		{
			get { return m_TextColor; }
			set 
			{ 
				m_TextColor = value;
				ApplyStyle();
			}
		}
		
		public TextAnchor Alignment 
		{
			get { return m_Alignment; }
			set 
			{ 
				m_Alignment = value;
				ApplyStyle();
			}
		}
	       
		public override string ElementType {
			get { return "Label"; }
		}
	
		protected override void DoChangeStyle ()
		{
			ApplyStyle();
		}
		
		private void StartLoadFont ()
		{
            // FinishLoadFont receives the loaded object when the loader calls back.
            LoadRequest handler = new LoadRequest(FinishLoadFont, null);
            // With World.UseResources the return value is ignored and the font arrives only via
            // the callback; otherwise the returned object is cast and stored directly.
            if(World.UseResources)
            {
                ResourceLoader.Load(m_FontName, handler, true, false);
            } 
            else {
                 m_LabelFont = (Font)ResourceLoader.Load(m_FontName, handler);
            }
		}
		
		private void FinishLoadFont(Object assign, LoadRequest wd)
		{
            // Cast to Font, then ApplyStyle so the new font appears on the next draw.
            m_LabelFont = (Font)assign; 
			ApplyStyle();
		}

		internal GUIStyle ExposeClonedStyle()
		{
			return m_LabelStyle;
		}

		internal void ApplyStyle()
		{				
			// Falls back to a "label" style when no Style is set.
			if(Style != null)
			{
				m_LabelStyle = StyleFactory.CloneStyle(Style);
			}
			else
			{
				m_LabelStyle = StyleFactory.GetCloneStyle("label", null);
			}
			
			m_LabelStyle.alignment = m_Alignment;
			// A null font keeps whatever font the base style carries.
			if(m_LabelFont != null)
				m_LabelStyle.font = m_LabelFont;
			
			m_LabelStyle.normal.textColor = m_TextColor;

		}
		
		public override void Draw()
		{
            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
            } 
            else 
            {
                DrawPreproccess(true, true);
                // Text is painted only on Repaint, while preprocess and finalize run for every
                // event, even when hidden.
                if (Event.current.type == EventType.Repaint)
                {
                    GUI.Label(ScreenRect, Content, m_LabelStyle);
                }
                DrawFinalize();            
            }
		}

		public override ElementBase  GetNewInstance()
		{		
			return new Label();
		}

		public override ElementBase Copy()
		{		
			return new Label(this);
		}		

		public override void Delete ()
		{
			// Drops the font and style references before the base cleanup.
			m_LabelFont = null;
			m_LabelStyle = null;
			base.Delete();
		}

	}
}
