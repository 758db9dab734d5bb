// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered: every draw call of the Repaint pass
// appends a GuiRecord (kind, screen rect, text, texture, style) to the frame's list, and controls answer the
// injected mouse and keyboard events of the other passes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8,
		DragUpdated = 9, DragPerform = 10, DragExited = 15, Ignore = 11, Used = 12, ValidateCommand = 13, ExecuteCommand = 14, ContextClick = 16,
		mouseDown = 0, mouseUp = 1, mouseMove = 2, mouseDrag = 3, keyDown = 4, keyUp = 5, scrollWheel = 6, repaint = 7, layout = 8,
		dragUpdated = 9, dragPerform = 10, ignore = 11, used = 12
	}

	[Flags]
	public enum EventModifiers { None = 0, Shift = 1, Control = 2, Alt = 4, Command = 8, Numeric = 16, CapsLock = 32, FunctionKey = 64 }

	public sealed class Event
	{
		internal static Event s_Current;
		static readonly Event s_Idle = new Event(EventType.Ignore);
		internal Vector2 m_ScreenMouse;
		Vector2? m_Local;

		public EventType type;
		public EventType rawType;
		public Vector2 delta;
		public int button;
		public int clickCount;
		public KeyCode keyCode;
		public char character;
		public EventModifiers modifiers;

		public Event() { }
		internal Event(EventType t) { type = rawType = t; }

		/// <summary>
		/// When no event has been set, this stub hands out one shared event of type Ignore, unlike
		/// Unity, where Event.current is null outside OnGUI.
		/// </summary>
		public static Event current { get { return s_Current ?? s_Idle; } set { s_Current = value; } }
		// The mouse in the coordinates of the current group, scroll view and GUI.matrix.
		public Vector2 mousePosition { get { return m_Local ?? GUI.ScreenToLocal(m_ScreenMouse); } set { m_Local = value; } }
		public bool shift { get { return (modifiers & EventModifiers.Shift) != 0; } }
		public bool control { get { return (modifiers & EventModifiers.Control) != 0; } }
		public bool command { get { return (modifiers & EventModifiers.Command) != 0; } }
		public void Use() { type = EventType.Used; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextClipping { Overflow, Clip }
	public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum FocusType { Native, Keyboard, Passive }

	// One thing drawn in the Repaint pass of a frame.
	public sealed class GuiRecord
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public string Texture;
		public string Style;
		public override string ToString()
		{
			return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}]{5}{6}{7}", Kind, Rect.x, Rect.y, Rect.width, Rect.height,
				string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"", string.IsNullOrEmpty(Texture) ? "" : " tex=" + Texture,
				string.IsNullOrEmpty(Style) ? "" : " style=" + Style);
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public static GUIContent none { get { return new GUIContent(""); } }
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
		public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
		public Texture2D[] scaledBackgrounds;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState(), onFocused = new GUIStyleState();
		public RectOffset border = new RectOffset(), margin = new RectOffset(), padding = new RectOffset(), overflow = new RectOffset();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool richText = true;
		public TextClipping clipping;
		public ImagePosition imagePosition;
		public Vector2 contentOffset;
		public Vector2 clipOffset;
		public float fixedWidth, fixedHeight;
		public bool stretchWidth = true, stretchHeight;

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
			onNormal = Copy(other.onNormal); onHover = Copy(other.onHover); onActive = Copy(other.onActive); onFocused = Copy(other.onFocused);
			border = Copy(other.border); margin = Copy(other.margin); padding = Copy(other.padding); overflow = Copy(other.overflow);
			font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap;
			richText = other.richText; clipping = other.clipping; imagePosition = other.imagePosition; contentOffset = other.contentOffset;
			clipOffset = other.clipOffset; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight; stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { background = s.background, textColor = s.textColor, scaledBackgrounds = s.scaledBackgrounds }; }
		static RectOffset Copy(RectOffset r) { return new RectOffset(r.left, r.right, r.top, r.bottom); }

		public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
		public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }

		// Text is measured with a fixed advance per character: the stand-in has no font rasteriser.
		float FontPixels { get { return fontSize > 0 ? fontSize : font != null && font.fontSize > 0 ? font.fontSize : 14f; } }
		/// <summary>
		/// Line height here is a fixed 1.2 times the font size, rounded; in Unity it comes from the
		/// font's own metrics.
		/// </summary>
		public float lineHeight { get { return Mathf.Round(FontPixels * 1.2f); } }
		float TextWidth(string line) { return Mathf.Ceil(line.Length * FontPixels * 0.55f); }
		static string Plain(string text)
		{
			if (string.IsNullOrEmpty(text)) return "";
			// Every bracketed tag is stripped before measuring, whatever richText says; Unity
			// measures the tags as literal text when richText is off.
			return System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", "");
		}

		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = Plain(content == null ? "" : content.text).Split('\n');
			float w = 0f;
			foreach (string l in lines) w = Math.Max(w, TextWidth(l));
			float h = content != null && !string.IsNullOrEmpty(content.text) ? lines.Length * lineHeight : 0f;
			if (content != null && content.image != null && imagePosition != ImagePosition.TextOnly)
			{
				if (imagePosition == ImagePosition.ImageAbove) { w = Math.Max(w, content.image.width); h += content.image.height; }
				else { w += content.image.width; h = Math.Max(h, content.image.height); }
			}
			w += padding.horizontal;
			h = Math.Max(h, lineHeight) + padding.vertical;
			return new Vector2(fixedWidth > 0f ? fixedWidth : w, fixedHeight > 0f ? fixedHeight : h);
		}
		public float CalcHeight(GUIContent content, float width)
		{
			if (fixedHeight > 0f) return fixedHeight;
			string text = Plain(content == null ? "" : content.text);
			int lines = 0;
			float avail = Math.Max(1f, width - padding.horizontal);
			foreach (string l in text.Split('\n'))
				lines += wordWrap ? Math.Max(1, (int)Math.Ceiling(TextWidth(l) / avail)) : 1;
			return lines * lineHeight + padding.vertical;
		}
		public Vector2 CalcScreenSize(Vector2 contentSize)
		{
			return new Vector2(fixedWidth > 0f ? fixedWidth : contentSize.x + padding.horizontal, fixedHeight > 0f ? fixedHeight : contentSize.y + padding.vertical);
		}

		public void Draw(Rect position, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { GUI.Record("Style", position, null, null, this); }
		public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { GUI.Record("Style", position, text, null, this); }
		public void Draw(Rect position, Texture image, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { GUI.Record("Style", position, null, image, this); }
		public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { GUI.Record("Style", position, content, this); }
		public void Draw(Rect position, GUIContent content, int controlID) { GUI.Record("Style", position, content, this); }
		public void Draw(Rect position, GUIContent content, int controlID, bool on) { GUI.Record("Style", position, content, this); }
		public override string ToString() { return name; }
	}

	public sealed class GUISkin : ScriptableObject, System.Collections.IEnumerable
	{
		public Font font;
		public GUIStyle box = Named("box"), button = Named("button"), toggle = Named("toggle"), label = Named("label"), textField = Named("textfield"), textArea = Named("textarea"), window = Named("window");
		public GUIStyle horizontalSlider = Named("horizontalslider"), horizontalSliderThumb = Named("horizontalsliderthumb"), verticalSlider = Named("verticalslider"), verticalSliderThumb = Named("verticalsliderthumb");
		public GUIStyle horizontalScrollbar = Named("horizontalscrollbar"), horizontalScrollbarThumb = Named("horizontalscrollbarthumb"), horizontalScrollbarLeftButton = Named("horizontalscrollbarleftbutton"), horizontalScrollbarRightButton = Named("horizontalscrollbarrightbutton");
		public GUIStyle verticalScrollbar = Named("verticalscrollbar"), verticalScrollbarThumb = Named("verticalscrollbarthumb"), verticalScrollbarUpButton = Named("verticalscrollbarupbutton"), verticalScrollbarDownButton = Named("verticalscrollbardownbutton");
		public GUIStyle scrollView = Named("scrollview");
		public GUIStyle[] customStyles = new GUIStyle[0];

		static GUIStyle Named(string n) { return new GUIStyle { name = n }; }
		/// <summary>
		/// The default skin that GUI.skin creates is this constructor's output: styles with no
		/// backgrounds, padding, margins or font beyond these few settings, unlike Unity's built-in
		/// skin, whose styles carry all of these.
		/// </summary>
		public GUISkin() { label.wordWrap = true; textArea.wordWrap = true; box.alignment = button.alignment = TextAnchor.MiddleCenter; }

		// Built-in styles first, then the custom ones.
		public System.Collections.IEnumerator GetEnumerator() { return All().GetEnumerator(); }
		IEnumerable<GUIStyle> All()
		{
			yield return box; yield return button; yield return toggle; yield return label; yield return textField; yield return textArea; yield return window;
			yield return horizontalSlider; yield return horizontalSliderThumb; yield return verticalSlider; yield return verticalSliderThumb;
			yield return horizontalScrollbar; yield return horizontalScrollbarThumb; yield return horizontalScrollbarLeftButton; yield return horizontalScrollbarRightButton;
			yield return verticalScrollbar; yield return verticalScrollbarThumb; yield return verticalScrollbarUpButton; yield return verticalScrollbarDownButton;
			yield return scrollView;
			if (customStyles != null) foreach (GUIStyle s in customStyles) yield return s;
		}
		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in All())
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s == null)
			{
				Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "' " + Event.current.type);
				s = new GUIStyle { name = styleName };
			}
			return s;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin s_Skin, s_DefaultSkin;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		public static bool enabled = true;
		public static bool changed;
		public static string tooltip = "";

		public static GUISkin skin
		{
			get { return s_Skin ?? (s_DefaultSkin ?? (s_DefaultSkin = ScriptableObject.CreateInstance<GUISkin>())); }
			set { s_Skin = value; }
		}

		// Clip stack: offset of each group or scroll view, and its visible rect, both in pre-matrix GUI space.
		struct Clip { public Vector2 Offset; public Rect Visible; }
		static readonly List<Clip> s_Clips = new List<Clip>();
		internal static readonly List<GuiRecord> s_Records = new List<GuiRecord>();
		internal static int s_NextControlId;
		internal static string s_Typed;
		internal static Vector2 s_PressScreen = new Vector2(float.NaN, float.NaN);
		static Rect s_FocusRect;

		internal static void BeginPass(Event e)
		{
			s_Clips.Clear();
			s_NextControlId = 0;
			matrix = Matrix4x4.identity;
			color = backgroundColor = contentColor = Color.white;
			enabled = true;
			Event.current = e;
		}
		// Each behaviour's OnGUI starts with the default skin, no matrix and no group.
		internal static void BeginBehaviour() { s_Clips.Clear(); matrix = Matrix4x4.identity; s_Skin = null; color = backgroundColor = contentColor = Color.white; enabled = true; }

		static Vector2 Offset { get { return s_Clips.Count == 0 ? Vector2.zero : s_Clips[s_Clips.Count - 1].Offset; } }
		internal static Vector2 ScreenToLocal(Vector2 screen)
		{
			Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector3(screen.x, screen.y, 0f));
			return new Vector2(p.x, p.y) - Offset;
		}
		internal static Vector2 LocalToScreen(Vector2 local)
		{
			Vector2 g = local + Offset;
			Vector3 p = matrix.MultiplyPoint3x4(new Vector3(g.x, g.y, 0f));
			return new Vector2(p.x, p.y);
		}
		static bool InsideClips(Vector2 local)
		{
			Vector2 g = local + Offset;
			foreach (Clip c in s_Clips) if (!c.Visible.Contains(g)) return false;
			return true;
		}
		// A control is hit when the current event's mouse is inside its rect and inside every enclosing group.
		internal static bool Hit(Rect r)
		{
			Vector2 m = Event.current.mousePosition;
			return r.Contains(m) && InsideClips(m);
		}

		internal static void Record(string kind, Rect local, GUIContent content, GUIStyle style)
		{
			Record(kind, local, content == null ? null : content.text, content == null ? null : content.image, style);
		}
		internal static void Record(string kind, Rect local, string text, Texture image, GUIStyle style)
		{
			if (Event.current.type != EventType.Repaint) return;
			Rect g = new Rect(local.x + Offset.x, local.y + Offset.y, local.width, local.height);
			foreach (Clip c in s_Clips)
			{
				float x0 = Math.Max(g.xMin, c.Visible.xMin), y0 = Math.Max(g.yMin, c.Visible.yMin);
				float x1 = Math.Min(g.xMax, c.Visible.xMax), y1 = Math.Min(g.yMax, c.Visible.yMax);
				if (x1 < x0 || y1 < y0) return;
				g = Rect.MinMaxRect(x0, y0, x1, y1);
			}
			AddRecord(kind, TransformRect(g, matrix), text, image, style == null ? null : style.name);
		}
		static Rect ScreenRect(Rect local) { return TransformRect(new Rect(local.x + Offset.x, local.y + Offset.y, local.width, local.height), matrix); }
		internal static void AddRecord(string kind, Rect screen, string text, Texture image, string style)
		{
			s_Records.Add(new GuiRecord { Kind = kind, Rect = screen, Text = text, Texture = image == null ? null : image.name, Style = style });
		}
		internal static Rect TransformRect(Rect g, Matrix4x4 m)
		{
			if (m.isIdentity) return g;
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			foreach (Vector2 c in new[] { new Vector2(g.xMin, g.yMin), new Vector2(g.xMax, g.yMin), new Vector2(g.xMin, g.yMax), new Vector2(g.xMax, g.yMax) })
			{
				Vector3 p = m.MultiplyPoint3x4(new Vector3(c.x, c.y, 0f));
				x0 = Math.Min(x0, p.x); y0 = Math.Min(y0, p.y); x1 = Math.Max(x1, p.x); y1 = Math.Max(y1, p.y);
			}
			return Rect.MinMaxRect(x0, y0, x1, y1);
		}

		internal static int NextId()
		{
			return ++s_NextControlId;
		}

		public static void Label(Rect position, string text) { Label(position, new GUIContent(text), skin.label); }
		public static void Label(Rect position, Texture image) { Label(position, new GUIContent(image), skin.label); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, new GUIContent(text), style); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, new GUIContent(image), style); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Tip(position, content); Record("Label", position, content, style); }

		public static void Box(Rect position, string text) { Box(position, new GUIContent(text), skin.box); }
		public static void Box(Rect position, Texture image) { Box(position, new GUIContent(image), skin.box); }
		public static void Box(Rect position, GUIContent content) { Box(position, content, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, new GUIContent(text), style); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Box(position, new GUIContent(image), style); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { NextId(); Tip(position, content); Record("Box", position, content, style); }

		static void Tip(Rect position, GUIContent content)
		{
			if (content != null && !string.IsNullOrEmpty(content.tooltip) && Hit(position)) tooltip = content.tooltip;
		}

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
		public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image), skin.button); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, new GUIContent(image), style); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Clickable("Button", position, content, style, false); }

		public static bool RepeatButton(Rect position, string text) { return RepeatButton(position, new GUIContent(text), skin.button); }
		public static bool RepeatButton(Rect position, Texture image) { return RepeatButton(position, new GUIContent(image), skin.button); }
		public static bool RepeatButton(Rect position, GUIContent content) { return RepeatButton(position, content, skin.button); }
		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return RepeatButton(position, new GUIContent(text), style); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return RepeatButton(position, new GUIContent(image), style); }
		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style) { return Clickable("RepeatButton", position, content, style, true); }

		// A press inside the rect makes the control hot; the release inside it is the click (a repeat button answers while held).
		static bool Clickable(string kind, Rect position, GUIContent content, GUIStyle style, bool repeat)
		{
			int id = NextId();
			Tip(position, content);
			Event e = Event.current;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (enabled && Hit(position)) { GUIUtility.hotControl = id; e.Use(); if (repeat) return true; }
					break;
				case EventType.MouseUp:
					// The release is a click when the press was on this control too (the same control id, or its rect).
					if (GUIUtility.hotControl == id || (GUIUtility.hotControl == 0 && position.Contains(ScreenToLocal(s_PressScreen))))
					{
						GUIUtility.hotControl = 0;
						if (enabled && Hit(position)) { e.Use(); changed = true; return true; }
					}
					break;
				case EventType.Repaint:
					Record(kind, position, content, style);
					if (repeat && GUIUtility.hotControl == id) return true;
					break;
			}
			return false;
		}

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, new GUIContent(text), skin.toggle); }
		public static bool Toggle(Rect position, bool value, Texture image) { return Toggle(position, value, new GUIContent(image), skin.toggle); }
		public static bool Toggle(Rect position, bool value, GUIContent content) { return Toggle(position, value, content, skin.toggle); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, new GUIContent(text), style); }
		public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) { return Toggle(position, value, new GUIContent(image), style); }
		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			return Clickable(value ? "Toggle:on" : "Toggle", position, content, style, false) ? !value : value;
		}

		public static int Toolbar(Rect position, int selected, string[] texts) { return Toolbar(position, selected, Array.ConvertAll(texts, t => new GUIContent(t)), skin.button); }
		public static int Toolbar(Rect position, int selected, GUIContent[] contents, GUIStyle style)
		{
			if (contents.Length == 0) return selected;
			float w = position.width / contents.Length;
			for (int i = 0; i < contents.Length; i++)
				if (Clickable(i == selected ? "Toolbar:on" : "Toolbar", new Rect(position.x + i * w, position.y, w, position.height), contents[i], style, false))
					selected = i;
			return selected;
		}

		public static string TextField(Rect position, string text) { return TextField(position, text, -1, skin.textField); }
		public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text, maxLength, skin.textField); }
		public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, -1, style); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field("TextField", position, text, maxLength, style, (char)0); }
		public static string PasswordField(Rect position, string password, char maskChar) { return PasswordField(position, password, maskChar, -1, skin.textField); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return PasswordField(position, password, maskChar, maxLength, skin.textField); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return PasswordField(position, password, maskChar, -1, style); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return Field("PasswordField", position, password, maxLength, style, maskChar == (char)0 ? '*' : maskChar); }
		public static string TextArea(Rect position, string text) { return TextArea(position, text, -1, skin.textArea); }
		public static string TextArea(Rect position, string text, int maxLength) { return TextArea(position, text, maxLength, skin.textArea); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return TextArea(position, text, -1, style); }
		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) { return Field("TextArea", position, text, maxLength, style, (char)0); }

		// The last clicked field holds the keyboard focus and takes what is typed.
		static string Field(string kind, Rect position, string text, int maxLength, GUIStyle style, char mask)
		{
			int id = NextId();
			text = text ?? "";
			Event e = Event.current;
			switch (e.type)
			{
				case EventType.MouseDown:
					// As Unity's: the field is hot until the release, so no button under it takes the release as its click.
					if (enabled && Hit(position)) { GUIUtility.keyboardControl = id; GUIUtility.hotControl = id; s_FocusRect = ScreenRect(position); e.Use(); }
					break;
				case EventType.KeyDown:
					if ((GUIUtility.keyboardControl == id || (GUIUtility.keyboardControl != 0 && ScreenRect(position) == s_FocusRect)) && enabled)
					{
						// Backspace always drops the last character and typed text is always
						// appended, as this stub keeps no cursor or selection; Unity's fields edit
						// at the cursor, support selection and handle keys such as the arrows and
						// Delete.
						if (e.keyCode == KeyCode.Backspace) { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
						else if (s_Typed != null) { text += kind == "TextArea" ? s_Typed : s_Typed.Replace("\n", ""); s_Typed = null; }
						else break;
						if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
						changed = true;
						e.Use();
					}
					break;
				case EventType.Repaint:
					Record(GUIUtility.keyboardControl != 0 && ScreenRect(position) == s_FocusRect ? kind + ":focus" : kind, position, mask != (char)0 ? new string(mask, text.Length) : text, null, style);
					break;
			}
			return text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return HorizontalSlider(position, value, leftValue, rightValue, skin.horizontalSlider, skin.horizontalSliderThumb); }
		/// <summary>
		/// The thumb style is ignored and no thumb is recorded, only the track with the value as
		/// text; Unity also draws the thumb with that style.
		/// </summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) { return Slider(position, value, leftValue, rightValue, slider, true); }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return VerticalSlider(position, value, topValue, bottomValue, skin.verticalSlider, skin.verticalSliderThumb); }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) { return Slider(position, value, topValue, bottomValue, slider, false); }
		// A click or drag on the slider sets the value at the mouse.
		static float Slider(Rect position, float value, float start, float end, GUIStyle style, bool horizontal)
		{
			int id = NextId();
			Event e = Event.current;
			// A press here moves the slider even when GUI.enabled is false, unlike Unity, where a
			// disabled slider takes no input.
			if ((e.type == EventType.MouseDown && Hit(position)) || (e.type == EventType.MouseDrag && GUIUtility.hotControl == id))
			{
				GUIUtility.hotControl = id;
				Vector2 m = e.mousePosition;
				float t = horizontal ? (m.x - position.x) / Math.Max(1f, position.width) : (m.y - position.y) / Math.Max(1f, position.height);
				value = start + (end - start) * Mathf.Clamp01(t);
				changed = true;
				e.Use();
			}
			else if (e.type == EventType.MouseUp && GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
			else if (e.type == EventType.Repaint) Record(horizontal ? "HorizontalSlider" : "VerticalSlider", position, value.ToString("0.###"), null, style);
			return value;
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode, alphaBlend, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image == null) return;
			if (scaleMode == ScaleMode.ScaleToFit && image.width > 0 && image.height > 0)
			{
				float aspect = imageAspect != 0f ? imageAspect : (float)image.width / image.height;
				float rectAspect = position.width / Math.Max(0.0001f, position.height);
				if (aspect > rectAspect) { float h = position.width / aspect; position = new Rect(position.x, position.y + (position.height - h) / 2f, position.width, h); }
				else { float w = position.height * aspect; position = new Rect(position.x + (position.width - w) / 2f, position.y, w, position.height); }
			}
			Record("DrawTexture", position, null, image, null);
		}
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { DrawTextureWithTexCoords(position, image, texCoords, true); }
		/// <summary>
		/// texCoords and alphaBlend are ignored, so the record is the same as a plain DrawTexture
		/// over the whole rect; Unity draws only the texCoords part of the texture.
		/// </summary>
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { if (image != null) Record("DrawTexture", position, null, image, null); }

		public static void BeginGroup(Rect position) { BeginGroup(position, GUIContent.none, GUIStyle.none); }
		public static void BeginGroup(Rect position, string text) { BeginGroup(position, new GUIContent(text), GUIStyle.none); }
		public static void BeginGroup(Rect position, Texture image) { BeginGroup(position, new GUIContent(image), GUIStyle.none); }
		public static void BeginGroup(Rect position, GUIContent content) { BeginGroup(position, content, GUIStyle.none); }
		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position, GUIContent.none, style); }
		public static void BeginGroup(Rect position, string text, GUIStyle style) { BeginGroup(position, new GUIContent(text), style); }
		public static void BeginGroup(Rect position, Texture image, GUIStyle style) { BeginGroup(position, new GUIContent(image), style); }
		public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
		{
			if (content != null && (!string.IsNullOrEmpty(content.text) || content.image != null) || (style != null && style.name != "none" && style.name != ""))
				Record("Group", position, content, style);
			PushClip(position, Vector2.zero);
		}
		public static void EndGroup() { if (s_Clips.Count > 0) s_Clips.RemoveAt(s_Clips.Count - 1); }
		static void PushClip(Rect position, Vector2 scroll)
		{
			Vector2 o = Offset;
			Rect visible = new Rect(position.x + o.x, position.y + o.y, position.width, position.height);
			s_Clips.Add(new Clip { Offset = o + position.position - scroll, Visible = visible });
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return BeginScrollView(position, scrollPosition, viewRect, false, false); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return BeginScrollView(position, scrollPosition, viewRect, false, false); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return BeginScrollView(position, scrollPosition, viewRect, alwaysShowHorizontal, alwaysShowVertical); }
		/// <summary>
		/// No scrollbars are drawn or take input here, and the scrollbar styles and alwaysShow
		/// flags are ignored; only the mouse wheel scrolls, and only vertically. Unity's scroll
		/// view draws both scrollbars when needed and lets the mouse use them.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Event e = Event.current;
			if (e.type == EventType.ScrollWheel && Hit(position))
			{
				scrollPosition.y = Mathf.Clamp(scrollPosition.y + e.delta.y * 20f, 0f, Math.Max(0f, viewRect.height - position.height));
				e.Use();
			}
			Record("ScrollView", position, null, null, skin.scrollView);
			PushClip(position, scrollPosition - viewRect.position);
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); }
		public static void EndScrollView(bool handleScrollWheel) { EndGroup(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, new GUIContent(text), skin.window); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image) { return Window(id, clientRect, func, new GUIContent(image), skin.window); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return Window(id, clientRect, func, content, skin.window); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, new GUIContent(text), style); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style) { return Window(id, clientRect, func, new GUIContent(image), style); }
		// As in Unity, a window is drawn after the rest of its script's OnGUI (on top of it), and takes the input events
		// before the rest of the script: the windows of the script's last pass run first in an input pass.
		internal sealed class WindowCall { public int Id; public Rect Rect; public WindowFunction Func; public GUIContent Content; public GUIStyle Style; public Matrix4x4 Matrix; public GUISkin Skin; }
		static List<WindowCall> s_Windows = new List<WindowCall>();
		/// <summary>
		/// The rect is returned unchanged because DragWindow does nothing here; in Unity the
		/// returned rect carries the window's moves.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style)
		{
			s_Windows.Add(new WindowCall { Id = id, Rect = clientRect, Func = func, Content = content, Style = style, Matrix = matrix, Skin = s_Skin });
			return clientRect;
		}
		static void RunWindow(WindowCall w)
		{
			s_Clips.Clear();
			matrix = w.Matrix;
			s_Skin = w.Skin;
			Record("Window", w.Rect, w.Content, w.Style);
			PushClip(w.Rect, Vector2.zero);
			try { w.Func(w.Id); }
			finally { s_Clips.Clear(); }
			// As Unity's: a press on the window that nothing in it took focuses the window and is used there, so nothing
			// under the window takes it (nor, not having been pressed, the release).
			Event e = Event.current;
			Vector3 p = w.Matrix.inverse.MultiplyPoint3x4(new Vector3(e.m_ScreenMouse.x, e.m_ScreenMouse.y, 0f));
			if (e.type == EventType.MouseDown && w.Rect.Contains(new Vector2(p.x, p.y))) { e.Use(); s_PressScreen = new Vector2(float.NaN, float.NaN); }
		}
		// Called by the player loop around each script's OnGUI; returns the script's windows to keep for its next pass.
		internal static void BeginWindows(List<WindowCall> last)
		{
			s_Windows = new List<WindowCall>();
			EventType t = Event.current.type;
			if (last == null || t == EventType.Repaint || t == EventType.Layout) return;
			for (int i = last.Count - 1; i >= 0 && Event.current.type != EventType.Used; i--) RunWindow(last[i]);
		}
		internal static List<WindowCall> EndWindows(List<WindowCall> last)
		{
			EventType t = Event.current.type;
			if (t != EventType.Repaint && t != EventType.Layout) return last;
			foreach (WindowCall w in s_Windows) RunWindow(w);
			return s_Windows;
		}
		/// <summary>
		/// A modal window is an ordinary window in this stub, so controls outside it still take
		/// input, unlike Unity's ModalWindow, which blocks them.
		/// </summary>
		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text); }
		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) { return Window(id, clientRect, func, content, style); }
		/// <summary>
		/// Empty in this stub: Unity's DragWindow lets the mouse move the window, and
		/// BringWindowToFront changes the order of the windows.
		/// </summary>
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
		public static void BringWindowToFront(int windowID) { }

	}

	public class GUILayoutOption
	{
		internal readonly string m_Type;
		internal readonly object m_Value;
		internal GUILayoutOption(string type, object value) { m_Type = type; m_Value = value; }
	}

	public sealed class ExitGUIException : Exception { }

	public static class GUIUtility
	{
		public static int hotControl;
		public static int keyboardControl;
		/// <summary>
		/// The hint, focus type and rect are ignored, so the id is only the next number of the
		/// pass; Unity also uses the hint and focus type when it hands out ids.
		/// </summary>
		public static int GetControlID(FocusType focus) { return GUI.NextId(); }
		public static int GetControlID(int hint, FocusType focus) { return GUI.NextId(); }
		public static int GetControlID(int hint, FocusType focus, Rect position) { return GUI.NextId(); }
		public static void ExitGUI() { throw new ExitGUIException(); }
		public static Vector2 GUIToScreenPoint(Vector2 guiPoint) { return GUI.LocalToScreen(guiPoint); }
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector2 p = GUIToScreenPoint(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
