using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>
	/// Base of every GUI element: its rect (in percent of the parent rect or absolute on screen),
	/// drawing state (colour, rotation, style, content) and click handling.
	/// </summary>
	public class ElementBase : IDisposable
	{
		public enum ElementLayoutMode
		{
			Relative,
			Absolute
		}

		public enum EPaddingStyle
		{
			Both,
			Left
		}

		public enum AutoSizeMode
		{
			None,
			ExpandWidth
		}

		public enum AutoSizeAnchorType
		{
			UpperLeft,
			MiddleCenter
		}

		public delegate void ClickEventDelegate(object sender, ElementEventArgs e);

		/// <summary>
		/// Named locks: while a lock of level above zero is held, elements get no input events (eventLock).
		/// Level zero locks only mark a state (an open dialog, a request in flight) others can ask for.
		/// </summary>
		public static class NamedLocks
		{
			private static Dictionary<string, int> locks = new Dictionary<string, int>();

			/// <summary>Locks are in force; switched off while a screen builds itself.</summary>
			public static bool Enabled = true;

			/// <summary>
			/// Adding a name again replaces its level. Locks are not counted, so one Remove drops a
			/// name however often it was added.
			/// </summary>
			public static void Add(string name, int level)
			{
				locks[name] = level;
			}

			public static void Remove(string name)
			{
				locks.Remove(name);
			}

			public static void Clear()
			{
				locks.Clear();
			}

			public static bool Contains(string name)
			{
				return locks.ContainsKey(name);
			}

			/// <summary>
			/// This is true when locks are enabled and any held level is above zero. No locks, or
			/// only level-zero locks, give false.
			/// </summary>
			public static bool Lock
			{
				get
				{
					if (!Enabled)
						return false;
					foreach (int level in locks.Values)
					{
						if (level > 0)
							return true;
					}
					return false;
				}
			}

			/// <summary>Writes the held locks to the log.</summary>
			public static void LogLocks()
			{
				foreach (KeyValuePair<string, int> kvp in locks)
					Debug.Log("NamedLock " + kvp.Key + " = " + kvp.Value);
			}
		}

		public static bool EditorMode;
		/// <summary>
		/// IDs start at 1 and grow by one with each construction and each Copy.
		/// </summary>
		private static int nextElementID = 1;
		/// <summary>The element the last press reached: a click is a press and a release on the same element.</summary>
		private static ElementBase pressed;

		protected Rect _rect;
		protected bool _calcScreenRect = true;
		private Rect parentRect;
		private Rect screenRect;
		private Rect lastRect;
		private Rect lastParent;
		private ElementLayoutMode layoutMode = ElementLayoutMode.Relative;
		private GUIStyle style;
		private GUIContent content = new GUIContent(string.Empty);
		private Color color = Color.white;
		private ClientTextId localeID;
		private Color savedColor;
		private Matrix4x4 savedMatrix;
		private bool colorChanged;
		private bool matrixChanged;

		public bool eventLock;
		public ClickEventDelegate ClickEvent;
		public float Rotation;
		public bool IsVisible = true;
		public bool IsEnabled = true;
		public bool HandleClick = true;
		public bool ThroughClick;
		public object Tag;
		/// <summary>Drawing depth given in the designer.</summary>
		public int Depth;
		public int ElementID;
		public Canvas ParentCanvas;
		public ElementBase Parent;
		public Rect EditorScreenRect;
		public AutoSizeMode AutoSize;
		public AutoSizeAnchorType AutoSizeAnchor;
		public Vector2 AutoSizeMinScale;
		public Vector2 AutoSizeMaxScale;

		public ElementBase()
		{
			ElementID = nextElementID++;
		}

		/// <summary>
		/// this() gives the copy a new ElementID. Style, ClickEvent, Parent and Tag are shared with
		/// the original, while content gets its own GUIContent.
		/// </summary>
		public ElementBase(ElementBase original) : this()
		{
			_rect = original._rect;
			parentRect = original.parentRect;
			layoutMode = original.layoutMode;
			style = original.style;
			content = new GUIContent(original.content);
			color = original.color;
			localeID = original.localeID;
			Rotation = original.Rotation;
			IsVisible = original.IsVisible;
			IsEnabled = original.IsEnabled;
			HandleClick = original.HandleClick;
			ThroughClick = original.ThroughClick;
			ClickEvent = original.ClickEvent;
			ParentCanvas = original.ParentCanvas;
			Parent = original.Parent;
			Tag = original.Tag;
			AutoSize = original.AutoSize;
			AutoSizeAnchor = original.AutoSizeAnchor;
			AutoSizeMinScale = original.AutoSizeMinScale;
			AutoSizeMaxScale = original.AutoSizeMaxScale;
		}

		public virtual string ElementName { get; set; }

		public virtual string ElementType
		{
			get { return GetType().Name; }
		}

		/// <summary>Rect in percent of ParentRect (Relative) or in screen pixels (Absolute).</summary>
		public virtual Rect Rect
		{
			get { return _rect; }
			set
			{
				_rect = value;
				_calcScreenRect = true;
			}
		}

		public Rect ParentRect
		{
			get { return parentRect; }
			set
			{
				parentRect = value;
				_calcScreenRect = true;
			}
		}

		public ElementLayoutMode LayoutMode
		{
			get { return layoutMode; }
			set
			{
				layoutMode = value;
				_calcScreenRect = true;
			}
		}

		/// <summary>
		/// The rect on screen, worked out from Rect and ParentRect when either changed. Setting it places the
		/// element there directly, until Rect or ParentRect change again.
		/// </summary>
		public Rect ScreenRect
		{
			get
			{
				// Comparing with the last used values also catches writes straight to the
				// protected _rect field that bypass the setter.
				if (_calcScreenRect || _rect != lastRect || parentRect != lastParent)
					CalculateScreenRectFromParent(_rect);
				return screenRect;
			}
			set
			{
				// Recording the current Rect and ParentRect as used keeps the getter from
				// overwriting this value until one of them changes.
				screenRect = value;
				lastRect = _rect;
				lastParent = parentRect;
				_calcScreenRect = false;
				DoCalculateElementRect();
			}
		}

		public virtual GUIStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				DoChangeStyle();
			}
		}

		public GUIContent Content
		{
			get { return content; }
			set { content = value ?? new GUIContent(string.Empty); }
		}

		public virtual string Text
		{
			get { return content.text; }
			set { content.text = value; }
		}

		public virtual Color Color
		{
			get { return color; }
			set { color = value; }
		}

		protected Color32 ElementColor
		{
			// The implicit Color to Color32 conversion turns each channel into a byte from 0 to
			// 255.
			get { return color; }
		}

		public virtual Texture2D Texture
		{
			get { return content.image as Texture2D; }
			set { content.image = value; }
		}

		/// <summary>Text id: the element shows the text of the current locale.</summary>
		public ClientTextId LocaleID
		{
			get { return localeID; }
			set
			{
				localeID = value;
				// In editor mode the id is stored but Text is left unchanged.
				if (!EditorMode)
					Text = Locale.GetText(value);
			}
		}

		/// <summary>Maps Rect to the screen: Relative takes percents of ParentRect, Absolute is the rect itself.</summary>
		public void CalculateScreenRectFromParent(Rect rect)
		{
			_calcScreenRect = false;
			lastRect = _rect;
			lastParent = parentRect;
			if (layoutMode == ElementLayoutMode.Relative)
			{
				// Example: ParentRect (100, 50, 800, 600) and Rect (10, 20, 50, 25) give a screen
				// rect of (180, 170, 400, 150).
				screenRect = new Rect(parentRect.x + rect.x * parentRect.width / 100f, parentRect.y + rect.y * parentRect.height / 100f,
					rect.width * parentRect.width / 100f, rect.height * parentRect.height / 100f);
			}
			else
			{
				screenRect = rect;
			}
			if (AutoSize == AutoSizeMode.ExpandWidth && style != null)
			{
				// ExpandWidth only widens, never narrows. MiddleCenter moves x left by half the
				// growth to keep the centre, so width 100 grown to 140 moves x by 20.
				float width = Mathf.Clamp(style.CalcSize(content).x, AutoSizeMinScale.x, AutoSizeMaxScale.x);
				if (width > screenRect.width)
				{
					if (AutoSizeAnchor == AutoSizeAnchorType.MiddleCenter)
						screenRect.x -= (width - screenRect.width) / 2f;
					screenRect.width = width;
				}
			}
			DoCalculateElementRect();
		}

		protected virtual void DoCalculateElementRect()
		{
		}

		protected virtual void DoChangeStyle()
		{
		}

		/// <summary>Rect of the element inside its canvas while designing.</summary>
		protected Rect GetNewRectInCanvas()
		{
			if (ParentCanvas == null)
				return ScreenRect;
			Rect canvasRect = ParentCanvas.Rect;
			Rect rect = ScreenRect;
			return new Rect(rect.x - canvasRect.x, rect.y - canvasRect.y, rect.width, rect.height);
		}

		public void DrawPreproccess()
		{
			DrawPreproccess(false, false);
		}

		/// <summary>
		/// Prepares a draw: the screen rect, eventLock (no input while a named lock is held, or the
		/// element is disabled), and, asked for, the element's colour and rotation around its centre.
		/// </summary>
		public void DrawPreproccess(bool useColor, bool useRotation)
		{
			Rect screen = ScreenRect;
			eventLock = NamedLocks.Lock || !IsEnabled;
			Event e = Event.current;
			// The press is recorded before the lock check, but DrawFinalize reports a click only
			// while the element is not locked.
			if (e.type == EventType.MouseDown && HandleClick && IsVisible && ClickEvent != null && screen.Contains(e.mousePosition))
				pressed = this;
			colorChanged = false;
			matrixChanged = false;
			// The flags were reset above, so a locked early return leaves DrawFinalize nothing to
			// restore.
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			if (useColor)
			{
				savedColor = GUI.color;
				GUI.color = color;
				colorChanged = true;
			}
			if (useRotation && Rotation != 0f)
			{
				savedMatrix = GUI.matrix;
				GUIUtility.RotateAroundPivot(Rotation, screen.center);
				matrixChanged = true;
			}
		}

		/// <summary>
		/// Ends a draw: restores colour and matrix; an element handling clicks reports a click
		/// pressed and released inside it through ClickEvent and keeps it unless it lets clicks through.
		/// </summary>
		public void DrawFinalize()
		{
			if (colorChanged)
				GUI.color = savedColor;
			if (matrixChanged)
				GUI.matrix = savedMatrix;
			colorChanged = false;
			matrixChanged = false;
			Event e = Event.current;
			// pressed is cleared only when a click fires here. Use() keeps later elements from
			// reacting to the same release unless ThroughClick is set.
			if (HandleClick && IsVisible && !eventLock && ClickEvent != null && e.type == EventType.MouseUp && pressed == this && ScreenRect.Contains(e.mousePosition))
			{
				pressed = null;
				ClickEvent(this, new ElementEventArgs(0, Text, ElementName));
				if (!ThroughClick)
					e.Use();
			}
		}

		public virtual void Draw()
		{
			DrawPreproccess();
			DrawFinalize();
		}

		public virtual void EditorDraw()
		{
			HandleClick = false;
			Draw();
		}

		public virtual ElementBase GetNewInstance()
		{
			// The concrete type needs a public parameterless constructor.
			return (ElementBase)Activator.CreateInstance(GetType());
		}

		public virtual ElementBase Copy()
		{
			// MemberwiseClone shares style, ClickEvent, Tag and Parent with the original. Only
			// content is copied, and a new ID is taken.
			ElementBase copy = (ElementBase)MemberwiseClone();
			copy.content = new GUIContent(content);
			copy.ElementID = nextElementID++;
			return copy;
		}

		public virtual void Delete()
		{
			ClickEvent = null;
			Tag = null;
			content = new GUIContent(string.Empty);
			style = null;
		}

		public virtual void Dispose()
		{
			Delete();
		}
	}

	internal static class Color32Extensions
	{
		internal static Color ToColor(this Color32 c)
		{
			return c;
		}
	}
}
