/*
 * Draws a GUI repeat button with a hit area wider than its drawn rectangle, showing an off or on
 * texture and raising events while it is held and once when it is released. DoCalculateElementRect
 * fills calculatedRect from ScreenRect, and Draw passes calculatedRect to GUI.RepeatButton as the
 * clickable area. Across GUI events, isPressed links a hold to its release. Neither event fires
 * while eventLock is set.
 */
using UnityEngine;

namespace IxtaFen
{
	[Element]
	public class RepeatButtonElement : ElementBase
	{
		/// <summary>
		/// This constructor passes the existing Style to StyleFactory.GetStyle, where the other two
		/// constructors pass null.
		/// </summary>
		public RepeatButtonElement()
		{
			this._elementName = "ButtonRepeatEx";
			this.calculatedRect = default(UnityEngine.Rect);
			base.Style = StyleFactory.GetStyle("Label", base.Style);
			base.HandleClick = false;
		}

		public RepeatButtonElement(Canvas parentCanvas)
		{
			this._elementName = "ButtonRepeatEx";
			this.calculatedRect = default(UnityEngine.Rect);
			base.Style = StyleFactory.GetStyle("Label", null);
			base.ParentCanvas = parentCanvas;
			base.HandleClick = false;
		}

		/// <summary>
		/// The images and the flip flag are not set in this body.
		/// </summary>
		public RepeatButtonElement(RepeatButtonElement original) : base(original)
		{
			this._elementName = "ButtonRepeatEx";
			this.calculatedRect = default(UnityEngine.Rect);
			base.Style = StyleFactory.GetStyle("Label", null);
			base.HandleClick = false;
		}

		public override UnityEngine.Rect Rect
		{
			get
			{
				return this._rect;
			}
			set
			{
				if (this._rect != value)
				{
					this._rect = value;
					this._calcScreenRect = true;
					// Changed values set the flag and recalculate the screen rect. Assigning an
					// equal rect skips the recalculation.
					this.CalculateScreenRectFromParent(this._rect);
				}
			}
		}

		protected override void DoCalculateElementRect()
		{
			this.calculatedRect = new UnityEngine.Rect();
			if (!this.isFlipped)
			{
				// The area is twice as wide and 1.2 times as tall, centred on ScreenRect. For x
				// 100, width 40 and height 50, x becomes 80, width 80, y shifts by -5 and height
				// becomes 60.
				this.calculatedRect.x = base.ScreenRect.x - base.ScreenRect.width / 2f;
				this.calculatedRect.y = base.ScreenRect.y - base.ScreenRect.height * 0.1f;
				this.calculatedRect.width = base.ScreenRect.width * 2f;
				this.calculatedRect.height = base.ScreenRect.height * 1.2f;
			}
			else
			{
				// The width is negated first. For x 100 and width -40, num is 40, and the area
				// spans 40 to 120, centred on the 60 to 100 span.
				float num = base.ScreenRect.width * -1f;
				this.calculatedRect.x = base.ScreenRect.x - num / 2f - num;
				this.calculatedRect.y = base.ScreenRect.y - base.ScreenRect.height * 0.1f;
				this.calculatedRect.width = num * 2f;
				this.calculatedRect.height = base.ScreenRect.height * 1.2f;
			}
		}

		public Texture2D ImgOff
		{
			get
			{
				return this.imgOff;
			}
			set
			{
				this.imgOff = value;
			}
		}

		public Texture2D ImgOn
		{
			get
			{
				return this.imgOn;
			}
			set
			{
				this.imgOn = value;
			}
		}

		public override string ElementName
		{
			get
			{
				return this._elementName;
			}
			set
			{
				this._elementName = value;
			}
		}

		public override string ElementType
		{
			get
			{
				return "ButtonRepeatEx";
			}
		}

		public override void Draw()
		{
			if (!base.IsVisible)
			{
				base.DrawPreproccess();
				base.DrawFinalize();
			}
			else
			{
				base.DrawPreproccess(true, true);
				// RepeatButton reports true on each event while the button is held, so ClickEvent
				// fires repeatedly, including on Repaint passes.
				if (UnityEngine.GUI.RepeatButton(this.calculatedRect, base.Content, base.Style))
				{
					// Only input events set isPressed, while Repaint passes draw the on texture.
					if (UnityEngine.Event.current.type != EventType.Repaint)
					{
						this.isPressed = true;
					}
					else if (base.IsEnabled)
					{
						UnityEngine.GUI.DrawTexture(base.ScreenRect, this.imgOn);
					}
					else
					{
						// A disabled button is drawn tinted gray, and the previous GUI colour is
						// put back so later drawing is not tinted.
						this.savedGUIColor = UnityEngine.GUI.color;
						UnityEngine.GUI.color = UnityEngine.Color.gray;
						UnityEngine.GUI.DrawTexture(base.ScreenRect, this.imgOn);
						UnityEngine.GUI.color = this.savedGUIColor;
					}
					if (!this.eventLock && this.ClickEvent != null)
					{
						this.ClickEvent(this, new ElementEventArgs(0, base.Content.text, this.ElementName));
					}
				}
				else if (UnityEngine.Event.current.type != EventType.Repaint)
				{
					// A release is seen on the first input event that does not report the button
					// held, so ClickUpEvent fires once per press.
					if (this.isPressed)
					{
						this.isPressed = false;
						if (!this.eventLock && this.ClickUpEvent != null)
						{
							this.ClickUpEvent(this, new ElementEventArgs(0, base.Content.text, this.ElementName));
						}
					}
				}
				else if (base.IsEnabled)
				{
					UnityEngine.GUI.DrawTexture(base.ScreenRect, this.imgOff);
				}
				else
				{
					this.savedGUIColor = UnityEngine.GUI.color;
					UnityEngine.GUI.color = UnityEngine.Color.gray;
					UnityEngine.GUI.DrawTexture(base.ScreenRect, this.imgOff);
					UnityEngine.GUI.color = this.savedGUIColor;
				}
				base.DrawFinalize();
			}
		}

		public override void EditorDraw()
		{
			// In the editor only the style is drawn, on Repaint, with no textures or events.
			base.HandleClick = false;
			base.DrawPreproccess(true, true);
			if (UnityEngine.Event.current.type == EventType.Repaint)
			{
				base.Style.Draw(base.ScreenRect, base.Content, false, false, false, false);
			}
			base.DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new RepeatButtonElement();
		}

		public override ElementBase Copy()
		{
			return new RepeatButtonElement(this);
		}

		public override void Delete()
		{
			// The clip and texture references are cleared before base cleanup runs.
			this.btnClip = null;
			this.imgOn = null;
			this.imgOff = null;
			base.Delete();
		}

		private string _elementName;

		private AudioClip btnClip;

		private bool isPressed;

		private Texture2D imgOn;

		private Texture2D imgOff;

		protected UnityEngine.Rect calculatedRect;

		internal bool isFlipped;

		private UnityEngine.Color savedGUIColor;

		public ElementBase.ClickEventDelegate ClickUpEvent;
	}
}
