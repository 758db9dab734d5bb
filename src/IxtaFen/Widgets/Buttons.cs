/*
 * Button elements drawn with Unity's immediate-mode GUI. Each Draw runs DrawPreproccess, returns
 * early for non-repaint events while eventLock is set, and greys the colour when IsEnabled or
 * m_DisableState says so. It then lets GUI.Button detect the click, restores GUI.color and calls
 * OnClicked only when IsEnabled is true. ButtonColored tints a framed button and lays a label with
 * an icon over it. ButtonTexture draws the texture chosen by CurrentTexture under a transparent
 * click area; ButtonTextureEx and RButton pick that texture by state. ButtonCustomStyle is a bare
 * button drawn by whatever element holds it.
 */
using UnityEngine;

namespace IxtaFen
{
	/// <summary>A styled push button: a click inside it plays its sound and raises ClickEvent.</summary>
	[ElementAttribute]
	public class Button : ElementBase
	{
		private string elementName = "Button";
		public string AudioClipName = string.Empty;
		/// <summary>Shown as disabled (grey) while IsEnabled stays as it is: a press still reaches the screen, which says why
		/// (the hero screen's training "+": dialog 17).</summary>
		public bool m_DisableState;

		public Button()
		{
			Style = StyleFactory.GetStyle("button", null);
			HandleClick = false;
		}

		public Button(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public Button(Button original) : base(original)
		{
			AudioClipName = original.AudioClipName;
		}

		public override string ElementName
		{
			get { return elementName; }
			set { elementName = value; }
		}

		public override string ElementType
		{
			get { return "Button"; }
		}

		/// <summary>Moves the button's top-left corner to a screen point, keeping its size.</summary>
		public void SetPosition(float x, float y)
		{
			Rect screen = ScreenRect;
			ScreenRect = new Rect(x, y, screen.width, screen.height);
		}

		protected void PlayClick()
		{
			if (!string.IsNullOrEmpty(AudioClipName))
				World.PlayFx(AudioClipName);
		}

		/// <summary>Raises ClickEvent for a click this element took.</summary>
		protected void OnClicked()
		{
			// Using the event stops other controls drawn later in the same pass from reacting to
			// this click.
			Event.current.Use();
			PlayClick();
			// The sender is the button itself; value 0 and the button's text ride in the event
			// arguments.
			if (ClickEvent != null)
				ClickEvent(this, new ElementEventArgs(0, Content.text, ElementName));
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
			// While eventLock is set, input events end here, so nothing below can click;
			// DrawFinalize is not reached on this path.
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			bool enabled = IsEnabled && !m_DisableState;
			Color color = GUI.color;
			if (!enabled)
				GUI.color = Color.gray;
			// The colour is restored right after the GUI call, so the grey tint reaches only this
			// button.
			bool clicked = GUI.Button(ScreenRect, Content, Style);
			GUI.color = color;
			// Only IsEnabled blocks the click: a button greyed by m_DisableState alone still
			// raises ClickEvent.
			if (clicked && IsEnabled)
				OnClicked();
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new Button();
		}

		public override ElementBase Copy()
		{
			return new Button(this);
		}
	}

	/// <summary>A button whose frame takes a colour (tinted by the GUI shader) and carries a label with an optional icon.</summary>
	[ElementAttribute]
	public class ButtonColored : Button
	{
		public static Vector4 DefaultLightParams = new Vector4(1f, 1f, 1f, 0.5f);

		private GUIStyle labelStyle;
		private Font font;
		private Color textColor = Color.white;
		private TextAnchor alignment = TextAnchor.MiddleCenter;
		private PlayerAttribute eColor;
		private Texture2D icon;
		public string m_IconName;
		/// <summary>The button's colour pulses to draw the eye.</summary>
		public bool isBlinking;
		public int BorderLeft;
		public int BorderRight;
		public int BorderTop;
		public int BorderBottom;

		public ButtonColored()
		{
			ElementName = "ButtonColored";
			// Taken with GetCloneStyle, unlike Button, because Draw writes the Border values into
			// Style on every call.
			Style = StyleFactory.GetCloneStyle("button", null);
			labelStyle = StyleFactory.GetCloneStyle("label", null);
		}

		public ButtonColored(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public ButtonColored(ButtonColored original) : base(original)
		{
			ElementName = original.ElementName;
			labelStyle = original.labelStyle != null ? new GUIStyle(original.labelStyle) : StyleFactory.GetCloneStyle("label", null);
			font = original.font;
			textColor = original.textColor;
			alignment = original.alignment;
			eColor = original.eColor;
			icon = original.icon;
			m_IconName = original.m_IconName;
			BorderLeft = original.BorderLeft;
			BorderRight = original.BorderRight;
			BorderTop = original.BorderTop;
			BorderBottom = original.BorderBottom;
		}

		public override string ElementType
		{
			get { return "ButtonColored"; }
		}

		public GUIStyle LabelStyle
		{
			get { return labelStyle; }
			set
			{
				// The given style is copied with GUIStyle's copy constructor, so ApplyLabelStyle
				// never changes the caller's style; null turns the label off.
				labelStyle = value != null ? new GUIStyle(value) : null;
				ApplyLabelStyle();
			}
		}

		public Font Font
		{
			get { return font; }
			set
			{
				font = value;
				ApplyLabelStyle();
			}
		}

		public Color TextColor
		{
			get { return textColor; }
			set
			{
				textColor = value;
				ApplyLabelStyle();
			}
		}

		public TextAnchor Alignment
		{
			get { return alignment; }
			set
			{
				alignment = value;
				ApplyLabelStyle();
			}
		}

		/// <summary>Palette colour of the button: sets Color from the palette.</summary>
		public PlayerAttribute EColor
		{
			get { return eColor; }
			set
			{
				eColor = value;
				Color = ColorPalette.GetColor(value);
			}
		}

		public Texture2D Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// Pushes alignment, text colour and font into labelStyle. A null font leaves the style's
		/// own font in place.
		/// </summary>
		private void ApplyLabelStyle()
		{
			if (labelStyle == null)
				return;
			labelStyle.alignment = alignment;
			labelStyle.normal.textColor = textColor;
			if (font != null)
				labelStyle.font = font;
		}

		public override void Draw()
		{
			if (!IsVisible)
			{
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess(false, true);
			if (eventLock && Event.current.type != EventType.Repaint)
				return;
			bool enabled = IsEnabled && !m_DisableState;
			Color color = GUI.color;
			// Color is the element's tint, set for example by EColor from the palette. A disabled
			// button is grey instead.
			GUI.color = enabled ? Color : Color.gray;
			if (isBlinking)
				GUI.color = Color.Lerp(GUI.color, Color.white, Mathf.PingPong(Time.time * 2f, 1f));
			if (Style != null)
			{
				Style.border.left = BorderLeft;
				Style.border.right = BorderRight;
				Style.border.top = BorderTop;
				Style.border.bottom = BorderBottom;
			}
			// The frame is drawn with no content; the text and icon are drawn by the label below
			// with their own colour.
			bool clicked = GUI.Button(ScreenRect, GUIContent.none, Style ?? GUIStyle.none);
			// GUI.color is restored before the label, so the text keeps labelStyle's colour, not
			// the frame's tint or grey.
			GUI.color = color;
			if (labelStyle != null)
				GUI.Label(ScreenRect, new GUIContent(Content.text, icon), labelStyle);
			if (clicked && IsEnabled)
				OnClicked();
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new ButtonColored();
		}

		public override ElementBase Copy()
		{
			return new ButtonColored(this);
		}

		public override void Delete()
		{
			icon = null;
			font = null;
			base.Delete();
		}
	}

	/// <summary>A button drawn as its Texture.</summary>
	[ElementAttribute]
	public class ButtonTexture : Button
	{
		public ScaleMode ScaleMode = ScaleMode.ScaleToFit;

		public ButtonTexture()
		{
			ElementName = "ButtonTexture";
		}

		public ButtonTexture(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public ButtonTexture(ButtonTexture original) : base(original)
		{
			ScaleMode = original.ScaleMode;
		}

		public override string ElementType
		{
			get { return "ButtonTexture"; }
		}

		protected virtual Texture2D CurrentTexture()
		{
			return Texture;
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
			Texture2D texture = CurrentTexture();
			bool enabled = IsEnabled && !m_DisableState;
			Color color = GUI.color;
			if (!enabled)
				GUI.color = Color.gray;
			// The texture is drawn only on Repaint; the transparent button after it takes the
			// clicks and shows the text over the picture.
			if (texture != null && Event.current.type == EventType.Repaint)
				GUI.DrawTexture(ScreenRect, texture, ScaleMode);
			bool clicked = GUI.Button(ScreenRect, new GUIContent(Content.text), Style ?? GUIStyle.none);
			GUI.color = color;
			if (clicked && IsEnabled)
				OnClicked();
			DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new ButtonTexture();
		}

		public override ElementBase Copy()
		{
			return new ButtonTexture(this);
		}
	}

	/// <summary>A texture button with a texture for each state: normal, hover, pressed and disabled.</summary>
	[ElementAttribute]
	public class ButtonTextureEx : ButtonTexture
	{
		public Texture2D TextureNormal;
		public Texture2D TextureHover;
		public Texture2D TextureActive;
		public Texture2D TextureDisable;
		private Color labelColor = Color.white;
		private bool pressed;

		public ButtonTextureEx()
		{
			ElementName = "ButtonTextureEx";
			// A label style draws no button background over the state textures; LabelColor sets
			// its text colour.
			Style = StyleFactory.GetCloneStyle("label", null);
		}

		public ButtonTextureEx(Canvas canvas) : this()
		{
			ParentCanvas = canvas;
		}

		public ButtonTextureEx(ButtonTextureEx original) : base(original)
		{
			TextureNormal = original.TextureNormal;
			TextureHover = original.TextureHover;
			TextureActive = original.TextureActive;
			TextureDisable = original.TextureDisable;
			// Set through the property, so the copied colour also reaches this button's Style.
			LabelColor = original.labelColor;
		}

		public override string ElementType
		{
			get { return "ButtonTextureEx"; }
		}

		public Color LabelColor
		{
			get { return labelColor; }
			set
			{
				labelColor = value;
				if (Style != null)
					Style.normal.textColor = value;
			}
		}

		/// <summary>
		/// The base texture is the normal-state texture, so ButtonTexture code that reads Texture
		/// gets TextureNormal.
		/// </summary>
		public override Texture2D Texture
		{
			get { return TextureNormal; }
			set { TextureNormal = value; }
		}

		protected override Texture2D CurrentTexture()
		{
			Event e = Event.current;
			// A press starts only inside the rect, but a mouse-up anywhere ends it, so releasing
			// outside still clears pressed.
			if (e.type == EventType.MouseDown && ScreenRect.Contains(e.mousePosition))
				pressed = true;
			else if (e.type == EventType.MouseUp)
				pressed = false;
			// The order is: disabled (falling back to normal), pressed, hover, normal.
			// m_DisableState greys the button but does not choose TextureDisable.
			if (!IsEnabled)
				return TextureDisable ?? TextureNormal;
			if (pressed && TextureActive != null)
				return TextureActive;
			if (TextureHover != null && ScreenRect.Contains(e.mousePosition))
				return TextureHover;
			return TextureNormal;
		}

		public override ElementBase GetNewInstance()
		{
			return new ButtonTextureEx();
		}

		public override ElementBase Copy()
		{
			return new ButtonTextureEx(this);
		}
	}

	/// <summary>A state-texture button that can stay selected (a radio button of a slot row).</summary>
	[ElementAttribute]
	public class RButton : ButtonTextureEx
	{
		public bool IsSelected;
		public int m_BorderLeft;
		public int m_BorderRight;
		public int m_BorderTop;
		public int m_BorderBottom;

		public RButton()
		{
			ElementName = "RButton";
		}

		public override string ElementType
		{
			get { return "RButton"; }
		}

		protected override Texture2D CurrentTexture()
		{
			// The base is always called first, so its pressed tracking keeps up with events even
			// while the button is selected.
			Texture2D texture = base.CurrentTexture();
			// A selected, enabled button keeps showing TextureActive without being pressed; with
			// no active texture it looks like any other state.
			if (IsSelected && IsEnabled && TextureActive != null)
				return TextureActive;
			return texture;
		}

		public override ElementBase GetNewInstance()
		{
			return new RButton();
		}
	}

	/// <summary>Colours and icon of a dialog button kind.</summary>
	public class ButtonStyleData
	{
		public Color ButtonColor = Color.white;
		public Color TextColor = Color.white;
		public TextAnchor TextAnchor = TextAnchor.MiddleCenter;
		public string m_IconName;
	}

	/// <summary>A plain button of its own style and rect, drawn by the element that holds it (tab arrows).</summary>
	public class ButtonCustomStyle
	{
		public Rect Rect;
		public GUIStyle Style = new GUIStyle();
		public GUIContent Content = new GUIContent(string.Empty);
		public bool IsVisible = true;
		public ElementBase.ClickEventDelegate ClickEvent;

		public void Draw()
		{
			if (!IsVisible)
				return;
			// The sender is this object, so a holder with several of these (such as MerchantTab's
			// left and right arrows) can tell them apart by reference.
			if (GUI.Button(Rect, Content, Style) && ClickEvent != null)
				ClickEvent(this, new ElementEventArgs(0, Content.text, string.Empty));
		}
	}
}
