/*
 * Builds a fixed 800x480 canvas layout: a background texture, a window frame, a content area and a
 * bottom row. The bottom row has a page label over a box, with previous and next buttons around a
 * slider. Each element is created with this canvas as owner, set to Relative layout mode,
 * configured and registered through AddElement. The constructor runs Init, so the layout is
 * complete once the object exists. Textures come from ResourceCache, with a separate callback for
 * each load.
 */
using IxtaFen;

public partial class OnlineCanvas : Canvas
{
	public DrawTextureGraphics DrawTexture;

	public DesignRect DesignRectTemplate;

	public WindowEx WindowEx;

	public DesignRect DesignRect;

	public Box Box;

	public Label LabelPage;

	public Button Button_prev;

	public Button Button_next;

	public HorizontalSliderFixed HorizontalSliderFixed;

	public OnlineCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new UnityEngine.Rect(0f, 0f, 800f, 480f);
		CanvasName = "OnlineCanvas";
		DrawTexture = new DrawTextureGraphics(this);
		DrawTexture.ElementName = "DrawTexture";
		DrawTexture.Rect = new UnityEngine.Rect(0f, 0f, 100f, 100f);
		DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = string.Empty;
		DrawTexture.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		DrawTexture.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		DrawTexture.set_border(new UnityEngine.RectOffset(0, 0, 0, 0));
		ResourceCallback d = new ResourceCallback(OnDrawTextureLoaded, null);
		DrawTexture.Texture = ResourceCache.Load("inf_board_bg", d) as UnityEngine.Texture2D;
		DrawTexture.Rotation = 0f;
		DrawTexture.HandleClick = false;
		AddElement(DrawTexture);
		// DesignRect elements get only a name, a rect and a layout mode, with no style, color or
		// texture.
		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new UnityEngine.Rect(0f, 0f, 8.75f, 8.333333f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);
		// The window frame spans the full width starting at y 10, has no tabs, and starts with an
		// empty title shown in the title area.
		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new UnityEngine.Rect(0f, 10f, 100f, 87.39999f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = string.Empty;
		WindowEx.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		WindowEx.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true;
		WindowEx.TitleWidth = 50f;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None;
		WindowEx.ButtonPadding = 9f;
		WindowEx.ButtonSize = 7.3f;
		WindowEx.WinOverButtonsPxl = 14.5f;
		WindowEx.Rotation = 0f;
		WindowEx.HandleClick = false;
		AddElement(WindowEx);
		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		// The inner area runs from x 4.6 to about 95.2 and from y 19.8 to about 81.6, above the
		// bottom row.
		DesignRect.Rect = new UnityEngine.Rect(4.599998f, 19.77046f, 90.625f, 61.84993f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);
		Box = new Box(this);
		Box.ElementName = "Box";
		// On the left of the bottom row, Box spans x 4.375 to about 25.6, and LabelPage (4.85 to
		// 25.15) sits inside it.
		Box.Rect = new UnityEngine.Rect(4.375f, 84.375f, 21.2f, 9.500027f);
		Box.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Box.Text = string.Empty;
		Box.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		Box.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		Box.Rotation = 0f;
		Box.Style = StyleSkinManager.GetStyle("LabelWinBackGround", Box.Style);
		Box.HandleClick = false;
		AddElement(Box);
		LabelPage = new Label(this);
		LabelPage.ElementName = "LabelPage";
		LabelPage.Rect = new UnityEngine.Rect(4.849999f, 85.66676f, 20.3f, 7.500006f);
		LabelPage.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		LabelPage.Text = string.Empty;
		LabelPage.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		LabelPage.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		LabelPage.TextColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
		LabelPage.Alignment = UnityEngine.TextAnchor.MiddleCenter;
		LabelPage.Rotation = 0f;
		LabelPage.Style = StyleSkinManager.GetStyle("label", LabelPage.Style);
		// LabelPage is the only element on this canvas with HandleClick set to true.
		LabelPage.HandleClick = true;
		AddElement(LabelPage);
		Button_prev = new Button(this);
		Button_prev.ElementName = "Button_prev";
		// Button_prev (x 28.375 to 33.75) and Button_next (x 89.75 to 95.125) sit on either side
		// of the slider at x 35 to 88.6, and both play ui_click.
		Button_prev.Rect = new UnityEngine.Rect(28.375f, 84.87507f, 5.375f, 9.166667f);
		Button_prev.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_prev.Text = string.Empty;
		Button_prev.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		Button_prev.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		Button_prev.HandleClick = false;
		Button_prev.AudioClipName = "ui_click";
		Button_prev.Rotation = 0f;
		Button_prev.Style = StyleSkinManager.GetStyle("ButtonInfPrew", Button_prev.Style);
		AddElement(Button_prev);
		Button_next = new Button(this);
		Button_next.ElementName = "Button_next";
		Button_next.Rect = new UnityEngine.Rect(89.75f, 84.79f, 5.375f, 9.166667f);
		Button_next.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_next.Text = string.Empty;
		Button_next.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		Button_next.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		Button_next.HandleClick = false;
		Button_next.AudioClipName = "ui_click";
		Button_next.Rotation = 0f;
		Button_next.Style = StyleSkinManager.GetStyle("ButtonInfNext", Button_next.Style);
		AddElement(Button_next);
		HorizontalSliderFixed = new HorizontalSliderFixed(this);
		HorizontalSliderFixed.ElementName = "HorizontalSliderFixed";
		HorizontalSliderFixed.Rect = new UnityEngine.Rect(35f, 84.87507f, 53.59998f, 9.000027f);
		HorizontalSliderFixed.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HorizontalSliderFixed.Text = "HorizontalSliderFixed";
		HorizontalSliderFixed.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
		HorizontalSliderFixed.ParentRect = new UnityEngine.Rect(317f, 182f, 800f, 480f);
		// The slider takes separate track and thumb textures, each with its own load callback.
		ResourceCallback b = new ResourceCallback(OnSliderTextureLoaded, null);
		HorizontalSliderFixed.Texture = ResourceCache.Load("scroll_guard_2", b) as UnityEngine.Texture2D;
		HorizontalSliderFixed.StylePopup = StyleSkinManager.GetStyle("boxinfbaloon", HorizontalSliderFixed.StylePopup);
		ResourceCallback c = new ResourceCallback(OnSliderThumbLoaded, null);
		HorizontalSliderFixed.TextureThumb = ResourceCache.Load("scroll_guard_1", c) as UnityEngine.Texture2D;
		// The slider starts at 0 with MaxValue 2 and all borders at zero.
		HorizontalSliderFixed.Value = 0;
		HorizontalSliderFixed.MaxValue = 2;
		HorizontalSliderFixed.ScaleMode = UnityEngine.ScaleMode.ScaleToFit;
		HorizontalSliderFixed.BorderTop = 0;
		HorizontalSliderFixed.BorderBottom = 0;
		HorizontalSliderFixed.BorderLeft = 0;
		HorizontalSliderFixed.BorderRight = 0;
		HorizontalSliderFixed.Rotation = 0f;
		HorizontalSliderFixed.HandleClick = false;
		AddElement(HorizontalSliderFixed);
	}
}
