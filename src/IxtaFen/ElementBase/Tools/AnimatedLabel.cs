/*
 * Draws a text label moved, rotated, scaled and tinted by the position, rotation, scale and color
 * fields, with CalculateAnimValues refreshing those fields from the animation data on each
 * Repaint. Each constructor sets the neutral defaults (unit scale, white tint), absolute layout
 * and the shared "LabelAnimation" style, then records Time.time as startTime. Assigning DataList
 * runs InitCurves. Setting Text fills Content and calls UpdateTextSize. Font, TextColor and
 * Alignment each call DoRecalculateRect.
 */
using System.Collections.Generic;
using UnityEngine;
namespace IxtaFen
{
	[ElementAttribute]
	public partial class AnimatedLabel : ElementBase
	{
		private string name;
		private GUIStyle textStyle;
		private Font textFont;
		private Color textColor;
		private TextAnchor alignment ;
		/// <summary>
		/// Keyframe list. Replace it only through DataList, so that InitCurves runs for the new
		/// list.
		/// </summary>
		private List<AnimationFrame> _DataList;
		private Dictionary<int, AnimationCurve> curveDictionary;
		private float runnedTime;
		private string text;
        public ClickEventDelegate EndTimeEvent;
        private Vector2 position;
        private Color color;
        private Vector2 scale;
        private float rotation;
        private float startTime;
        private float time;

        public AnimatedLabel()
		{
			name = "LabelAnimation";
			textColor = Color.white;
			alignment = TextAnchor.MiddleCenter;
            scale = Vector2.one;
            color = Color.white;
            LayoutMode = ElementLayoutMode.Absolute;
			Style = StyleFactory.GetStyle("LabelAnimation",base.Style);
            // startTime is read from Time.time when the label is built. Copies take a fresh value
            // rather than the source's.
            startTime = Time.time;
            DoRecalculateRect();
		}
        public AnimatedLabel(Canvas parentCanvas)
        {
            name = "LabelAnimation";
            textColor = Color.white;
            alignment = TextAnchor.MiddleCenter;
            scale = Vector2.one;
            color = Color.white;
            LayoutMode = ElementLayoutMode.Absolute;
            Style = StyleFactory.GetStyle("LabelAnimation", base.Style);
            ParentCanvas = parentCanvas;
            startTime = Time.time;
            DoRecalculateRect();
        }
        public AnimatedLabel(AnimatedLabel original) : base(original)
        {
            name = original.name;
            textFont = original.textFont;
            textColor = original.textColor;
            alignment = original.alignment;
            // Assigns the source's list instance, not a copy, and goes through the setter, so
            // InitCurves runs for this label too.
            DataList = original._DataList;
            scale = Vector2.one;
            color = Color.white;
            LayoutMode = ElementLayoutMode.Absolute;
            Style = StyleFactory.GetStyle("LabelAnimation", base.Style);
            startTime = Time.time;
            DoRecalculateRect();
            // Text is set last, after Style and the rect recalculation. Content and UpdateTextSize
            // therefore run on the finished setup.
            Text = original.text;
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

        public override string Text
        {
            get { return text; }
            set
            {
                text = value;
                Content.text = text;
                UpdateTextSize();
            }
        }
        public List<AnimationFrame> DataList
		{
			get
			{
				return _DataList;
			}
			set
			{
				// Each assignment, even of the same list, rebuilds the curves through InitCurves.
				_DataList = value;
				InitCurves();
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
				return "LabelAnimation";
			}
		}
		protected override void DoChangeStyle()
		{
			DoRecalculateRect();
		} public override void Draw()
		{
			// A hidden label still pairs DrawPreproccess with DrawFinalize, so that bookkeeping
			// stays balanced.
			if (!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess(true, true);
			if (Event.current.type == EventType.Repaint)
			{
				// Animation values are recomputed only on Repaint, never during layout or input
				// passes.
				CalculateAnimValues();
				
				// The current GUI matrix and color are saved here and restored after drawing, so
				// that later elements are not transformed or tinted.
				Matrix4x4 source = GUI.matrix;
				Color color = GUI.color;
				Vector3 vector = new Vector3(position.x, position.y, 0f);
				// First the label is shifted so its centre sits at the origin, then it is scaled,
				// rotated and moved to position. Example: a 200x50 rect puts its centre (100,25)
				// at (0,0), and with position (400,300) the centre lands at (400,300). The negated
				// rotation turns positive values the other way in GUI space.
				Matrix4x4 rhs = Matrix4x4.TRS(-new Vector2(ScreenRect.width / 2f, ScreenRect.height / 2f),Quaternion.identity, Vector3.one);
				rhs = Matrix4x4.TRS(vector, Quaternion.Euler(0f, 0f, rotation * -1f), new Vector3(scale.x, scale.y, 1f)) * rhs;
				GUI.matrix = rhs;
				GUI.color = this.color;
				Rect labelRect = new Rect(0f, 0f, ScreenRect.width, ScreenRect.height);
				
				GUI.BeginGroup(labelRect, string.Empty);
				GUI.Label(labelRect, Content, textStyle);
				GUI.EndGroup();
				GUI.color = color;
				GUI.matrix = source;
			}
			DrawFinalize();
		}
		public override void EditorDraw()
		{
			DrawPreproccess(true, true);
			if (Event.current.type == EventType.Repaint)
			{
				// The editor shows the label static at ScreenRect, with no animation transform.
				GUI.Label(ScreenRect, Content, textStyle);
			}
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new AnimatedLabel();
		}
		public override ElementBase Copy()
		{
			return new AnimatedLabel(this);
		}
	}
}
