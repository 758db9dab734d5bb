/*
 * Four immediate-mode widgets, each redrawn by Draw on every GUI event: an on/off button, an
 * equipment-slot variant that reacts on mouse down and detects a quick second press, a one-line
 * text or password field, and a slider with whole-number steps. Draw runs DrawPreproccess, skips
 * input events while eventLock is set, draws, then calls DrawFinalize. Value changes are reported
 * through ClickEvent. Copies are made with copy constructors, except the slider, which copies its
 * fields one by one.
 */
using System;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>An on/off button: a click flips Value and raises ClickEvent.</summary>
	[ElementAttribute]
	public class ToggleButton : ElementBase
	{
		/// <summary>
		/// Backs the overridable ElementName, so an instance can be renamed while ElementType stays
		/// fixed.
		/// </summary>
		private string elementName = "ToggleButton";
		public bool Value;
		public Texture2D Icon;
		public string AudioClipName = string.Empty;

		public ToggleButton()
		{
			Style = StyleFactory.GetStyle("toggle", null);
			HandleClick = false;
		}

		public ToggleButton(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		/// <summary>
		/// The base constructor copies the shared element state; the Icon texture reference is
		/// shared with the original, not duplicated.
		/// </summary>
		public ToggleButton(ToggleButton original) : base(original)
		{
			Value = original.Value;
			Icon = original.Icon;
			AudioClipName = original.AudioClipName;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "ToggleButton"; }
		}

		/// <summary>
		/// Shows Icon beside the label text when Icon is set, otherwise Content itself; subclasses
		/// override this to pick another picture.
		/// </summary>
		protected virtual GUIContent DrawnContent()
		{
			return Icon != null ? new GUIContent(Content.text, Icon) : Content;
		}

		/// <summary>
		/// Runs after Value has already changed, so the sound plays and ClickEvent carries the new
		/// state.
		/// </summary>
		protected virtual void OnToggled()
		{
			if (!string.IsNullOrEmpty(AudioClipName))
				World.PlayFx(AudioClipName);
			if (ClickEvent != null)
				ClickEvent(this, new ElementEventArgs(0, Content.text, ElementName, Value));
		}

		public override void Draw()
		{
			// Hidden elements still pass through DrawPreproccess and DrawFinalize, but nothing is
			// drawn and no input is read between them.
			if (!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess(true, true);
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			// The gray tint is restored at once so later elements keep their colour.
			Color color = GUI.color;
			if (!IsEnabled)
				GUI.color = Color.gray;
			bool value = GUI.Toggle(ScreenRect, Value, DrawnContent(), Style);
			GUI.color = color;
			// The gray only tints the control, and GUI.Toggle still flips on a click, so a
			// disabled button discards the flipped result here.
			if (value != Value && IsEnabled)
			{
				Value = value;
				OnToggled();
			}
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new ToggleButton();
		}

		public override ElementBase Copy()
		{
			return new ToggleButton(this);
		}
	}

	/// <summary>An equipment slot toggle: shows the thing worn there (else the slot icon), knows its slot and item, and tells a second click soon after the first.</summary>
	[ElementAttribute]
	public class ToggleButton2 : ToggleButton
	{
		/// <summary>
		/// Seconds allowed between two presses for them to count as a double press.
		/// </summary>
		private const float DoubleClickTime = 0.5f;
		/// <summary>
		/// Passed as the first argument of the double-press event args.
		/// </summary>
		public int m_EquipIndex = -1;
		public Item m_HolderID;
		public Texture2D m_Icon;
		public ElementBase.ClickEventDelegate m_EventDoubleclick;
		/// <summary>
		/// -1 means no first press is waiting.
		/// </summary>
		private float lastClickTime = -1f;

		public ToggleButton2()
		{
			ElementName = "ToggleButton2";
		}

		public ToggleButton2(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public ToggleButton2(ToggleButton2 original) : base(original)
		{
			ElementName = original.ElementName;
			m_EquipIndex = original.m_EquipIndex;
			m_HolderID = original.m_HolderID;
			m_Icon = original.m_Icon;
			m_EventDoubleclick = original.m_EventDoubleclick;
		}

		public override string ElementType
		{
			get { return "ToggleButton2"; }
		}

		/// <summary>
		/// Picture priority: the worn item's icon, else m_Icon, else the plain Content; the
		/// inherited Icon is ignored.
		/// </summary>
		protected override GUIContent DrawnContent()
		{
			return m_HolderID != null ? new GUIContent(Content.text, m_HolderID.GetIcon()) : m_Icon != null ? new GUIContent(Content.text, m_Icon) : Content;
		}

		/// <summary>The slot is taken as the finger comes down (a worn thing can be dragged from it); the release clicks nothing.</summary>
		public override void Draw()
		{
			// The press acts before base.Draw. On the later MouseUp, GUI.Toggle flips Value and
			// calls OnToggled, which returns at once because the event is not a MouseDown.
			if (Event.current.type == EventType.MouseDown && IsVisible && IsEnabled && !NamedLocks.Lock && ScreenRect.Contains(Event.current.mousePosition))
				OnToggled();
			base.Draw();
		}

		protected override void OnToggled()
		{
			if (Event.current.type != EventType.MouseDown)
				return;
			// Press at 10.0 stores 10.0. A press at 10.4 gives 0.4 ≤ 0.5, so it is a double and
			// the time resets to -1. A press at 10.7 then starts a new pair.
			bool dbl = lastClickTime >= 0f && Time.time - lastClickTime <= DoubleClickTime;
			lastClickTime = dbl ? -1f : Time.time;
			// With no double-press handler, a double press is treated as a single click.
			if (dbl && m_EventDoubleclick != null)
				m_EventDoubleclick(this, new ElementEventArgs(m_EquipIndex, Content.text, ElementName, Value));
			else
				base.OnToggled();
		}

		public override ElementBase GetNewInstance()
		{
			return new ToggleButton2();
		}

		public override ElementBase Copy()
		{
			return new ToggleButton2(this);
		}

		public override void Delete()
		{
			// References are dropped before base.Delete.
			m_Icon = null;
			m_HolderID = null;
			m_EventDoubleclick = null;
			base.Delete();
		}
	}

	/// <summary>A one-line text input: Value holds the text typed, up to MaxLength; ClickEvent when it changes.</summary>
	[ElementAttribute]
	public class TextField : ElementBase
	{
		private string elementName = "TextField";
		private string value = string.Empty;
		/// <summary>
		/// Tracks only the presses this Draw sees, not Unity's keyboard focus.
		/// </summary>
		private bool focused;
		private EventHandler valueChanged;
		private EventHandler focusChanged;
		/// <summary>
		/// Zero or less means no limit: the overloads without a length are used.
		/// </summary>
		public int MaxLength = 0;
		public bool IsPasswordField;

		public TextField()
		{
			Style = StyleFactory.GetStyle("textfield", null);
			HandleClick = false;
		}

		public TextField(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public TextField(TextField original) : base(original)
		{
			// Only the text and settings are copied; handlers and focus state stay with the
			// original.
			value = original.value;
			MaxLength = original.MaxLength;
			IsPasswordField = original.IsPasswordField;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "TextField"; }
		}

		public string Value
		{
			get { return value; }
			set { this.value = value ?? string.Empty; }
		}

		/// <summary>Called when the player changes the text.</summary>
		public void AddValueChanged(EventHandler handler)
		{
			valueChanged += handler;
		}

		/// <summary>Called when the field takes or loses the focus (a press inside or outside it); the sender is the field.</summary>
		public void AddFocusChanged(EventHandler handler)
		{
			focusChanged += handler;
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
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			Event e = Event.current;
			// Flips only when a press lands inside while unfocused or outside while focused.
			// Example: when focused, a press inside gives Contains true == focused true, so
			// nothing fires.
			if (e.type == EventType.MouseDown && IsEnabled && ScreenRect.Contains(e.mousePosition) != focused)
			{
				focused = !focused;
				if (focusChanged != null)
					focusChanged(this, EventArgs.Empty);
			}
			string text;
			if (IsPasswordField)
				text = MaxLength > 0 ? GUI.PasswordField(ScreenRect, value, '*', MaxLength, Style) : GUI.PasswordField(ScreenRect, value, '*', Style);
			else
				text = MaxLength > 0 ? GUI.TextField(ScreenRect, value, MaxLength, Style) : GUI.TextField(ScreenRect, value, Style);
			// Text typed while disabled is not stored, so the next draw shows the old value.
			// valueChanged fires before ClickEvent.
			if (IsEnabled && text != value)
			{
				value = text;
				if (valueChanged != null)
					valueChanged(this, EventArgs.Empty);
				if (ClickEvent != null)
					ClickEvent(this, new ElementEventArgs(0, value, ElementName, value));
			}
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new TextField();
		}

		public override ElementBase Copy()
		{
			return new TextField(this);
		}
	}

	/// <summary>
	/// A slider over whole steps 0..MaxValue: the track is Texture, the knob TextureThumb; while dragged a
	/// StylePopup balloon shows the value. ClickEvent when the value changes.
	/// </summary>
	[ElementAttribute]
	public class HorizontalSliderFixed : ElementBase
	{
		private string elementName = "HorizontalSliderFixed";
		private Texture2D texture;
		public Texture2D TextureThumb;
		public GUIStyle StylePopup;
		public ScaleMode ScaleMode = ScaleMode.StretchToFill;
		public int Value;
		/// <summary>
		/// With 0 or less, ThumbRect keeps the knob at the left and ValueAt returns 0.
		/// </summary>
		public int MaxValue = 1;
		/// <summary>
		/// The four borders inset the knob's travel and are also passed as the track texture's
		/// borders to Graphics.DrawTexture.
		/// </summary>
		public int BorderTop;
		public int BorderBottom;
		public int BorderLeft;
		public int BorderRight;
		public string AudioClipName = string.Empty;
		/// <summary>
		/// Set by a press inside and kept through drags outside the rect until MouseUp.
		/// </summary>
		private bool dragging;

		public HorizontalSliderFixed()
		{
			HandleClick = false;
		}

		public HorizontalSliderFixed(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "HorizontalSliderFixed"; }
		}

		public override Texture2D Texture
		{
			get { return texture; }
			set { texture = value; }
		}

		/// <summary>Knob rect of a value: steps spread evenly over the track inside its borders.</summary>
		internal Rect ThumbRect(int value)
		{
			Rect track = ScreenRect;
			float size = track.height;
			float left = track.x + BorderLeft;
			float width = track.width - BorderLeft - BorderRight - size;
			float x = MaxValue > 0 ? left + width * value / MaxValue : left;
			return new Rect(x, track.y, size, size);
		}

		/// <summary>The step nearest a screen x.</summary>
		internal int ValueAt(float x)
		{
			Rect track = ScreenRect;
			float size = track.height;
			float width = track.width - BorderLeft - BorderRight - size;
			if (width <= 0f || MaxValue <= 0)
				return 0;
			float t = (x - track.x - BorderLeft - size / 2f) / width;
			return Mathf.Clamp(Mathf.RoundToInt(t * MaxValue), 0, MaxValue);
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
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			Event e = Event.current;
			if (IsEnabled)
			{
				// e.Use marks each handled mouse event as used so later controls skip it.
				if (e.type == EventType.MouseDown && ScreenRect.Contains(e.mousePosition))
				{
					dragging = true;
					SetValue(ValueAt(e.mousePosition.x));
					e.Use();
				}
				else if (dragging && e.type == EventType.MouseDrag)
				{
					SetValue(ValueAt(e.mousePosition.x));
					e.Use();
				}
				else if (dragging && e.type == EventType.MouseUp)
				{
					dragging = false;
					SetValue(ValueAt(e.mousePosition.x));
					e.Use();
				}
			}
			// Drawing waits for Repaint; input was handled first, so the knob shows the new value
			// in the same frame. The popup sits one knob height above the knob.
			if (e.type == EventType.Repaint)
			{
				if (texture != null)
					Graphics.DrawTexture(ScreenRect, texture, BorderLeft, BorderRight, BorderTop, BorderBottom);
				Rect thumb = ThumbRect(Value);
				if (TextureThumb != null)
					GUI.DrawTexture(thumb, TextureThumb, ScaleMode);
				if (dragging && StylePopup != null)
					GUI.Label(new Rect(thumb.x, thumb.y - thumb.height, thumb.width, thumb.height), Value.ToString(), StylePopup);
			}
			DrawFinalize();
		}

		private void SetValue(int value)
		{
			// Equal values return early, so a drag plays the sound and raises ClickEvent once per
			// step change.
			if (value == Value)
				return;
			Value = value;
			if (!string.IsNullOrEmpty(AudioClipName))
				World.PlayFx(AudioClipName);
			if (ClickEvent != null)
				ClickEvent(this, new ElementEventArgs(0, Value.ToString(), ElementName, Value));
		}

		public override ElementBase GetNewInstance()
		{
			return new HorizontalSliderFixed();
		}

		public override ElementBase Copy()
		{
			// Copies Rect, ParentRect and the slider settings; drag state and ClickEvent are not
			// copied.
			HorizontalSliderFixed copy = new HorizontalSliderFixed();
			copy.Rect = Rect;
			copy.ParentRect = ParentRect;
			copy.texture = texture;
			copy.TextureThumb = TextureThumb;
			copy.StylePopup = StylePopup;
			copy.MaxValue = MaxValue;
			copy.Value = Value;
			copy.ScaleMode = ScaleMode;
			copy.BorderTop = BorderTop;
			copy.BorderBottom = BorderBottom;
			copy.BorderLeft = BorderLeft;
			copy.BorderRight = BorderRight;
			copy.AudioClipName = AudioClipName;
			copy.ElementName = ElementName;
			return copy;
		}
	}
}
