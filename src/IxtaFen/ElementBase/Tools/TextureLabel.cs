/*
 * Draws a label whose content is drawn through GUI.Label with the element's Content, and loads
 * that content by name through TextureName. The constructors set defaults and a cloned "label"
 * style, then recompute the rectangle. The appearance setters and DoChangeStyle recompute the
 * rectangle too, and Draw only issues the label call during repaint. Delete drops the texture,
 * font and style references before base cleanup.
 */
using System;
using UnityEngine;
namespace IxtaFen
{
	[ElementAttribute]
	public partial class TextureLabel : ElementBase
	{
		private string name;
		private GUIStyle textStyle;
		private Font textFont;
		private Color textColor;
		private TextAnchor alignment ;
		private Texture2D content_;
		private string textureName;
        /// <summary>
        /// Public padding, set to 5 on every side by each constructor.
        /// </summary>
        public RectOffset Border;
        public TextureLabel()
        {
            name = "LabelTexture";
            textColor = Color.white;
            alignment = TextAnchor.MiddleCenter;
            Border = new RectOffset(5, 5, 5, 5);
            // Each constructor gets its style from StyleFactory.GetCloneStyle with the "label" key
            // and the base style.
            Style = StyleFactory.GetCloneStyle("label",base.Style);
            DoRecalculateRect();
        }
        public TextureLabel(Canvas parentCanvas)
        {
            name = "LabelTexture";
            textColor = Color.white;
            alignment = TextAnchor.MiddleCenter;
            Border = new RectOffset(5, 5, 5, 5);
            Style = StyleFactory.GetCloneStyle("label", base.Style);
            ParentCanvas = parentCanvas;
            DoRecalculateRect();
        }
        public TextureLabel(TextureLabel original) : base(original)
        {
            name = "LabelTexture";
            textColor = Color.white;
            alignment = TextAnchor.MiddleCenter;
            Border = new RectOffset(5, 5, 5, 5);
            Style = StyleFactory.GetCloneStyle("label", base.Style);
            DoRecalculateRect();
        }

        public override string ElementName
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
        public Font Font
		{
			get
			{
				return textFont;
			}
			set
			{
				textFont = value;
				DoRecalculateRect();
			}
		}
        public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
				DoRecalculateRect();
			}
		}
        public string TextureName
		{
			get
			{
				return textureName;
			}
			set
			{
				textureName = value;
				// Null, empty or whitespace-only names are still stored but skip LoadTexture, so
				// content_ is left as it was.
				if (value != null && value.Trim() != string.Empty)
				{
					LoadTexture();
				}
			}
		}
        public TextAnchor Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
                DoRecalculateRect();
			}
		}
        public override string ElementType
		{
			get
			{
				return "LabelTexture";
			}
		}

		protected override void DoChangeStyle()
		{
            DoRecalculateRect();
		}
        public override void Draw()
        {
            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
                return;
            }
            DrawPreproccess(true, true);
            // Only Repaint events issue the label call; layout and input events pass through with
            // just the preprocess and finalize steps.
            if (Event.current.type == EventType.Repaint)
            {
                GUI.Label(ScreenRect, Content, textStyle);
            }
            DrawFinalize();
        }

        public override ElementBase GetNewInstance()
        {
            return new TextureLabel();
        }
        public override ElementBase Copy()
        {
            return new TextureLabel(this);
        }

        /// <summary>
        /// Clears the texture, font and style references first, then lets base.Delete finish the
        /// teardown.
        /// </summary>
        public override void Delete()
        {
            content_ = null;
            textFont = null;
            textStyle = null;
            base.Delete();
        }
    }
}
