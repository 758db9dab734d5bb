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
		set_Rect(new UnityEngine.Rect(0f, 0f, 800f, 480f));
		set_CanvasName("OnlineCanvas");
		DrawTexture = new DrawTextureGraphics(this);
		DrawTexture.set_ElementName("DrawTexture");
		DrawTexture.set_Rect(new UnityEngine.Rect(0f, 0f, 100f, 100f));
		DrawTexture.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		DrawTexture.set_Text(string.Empty);
		DrawTexture.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		DrawTexture.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		DrawTexture.set_border(new UnityEngine.RectOffset(0, 0, 0, 0));
		ResourceCallback d = new ResourceCallback(cqz, null);
		DrawTexture.set_Texture(ResourceCache.Load("inf_board_bg", d) as UnityEngine.Texture2D);
		DrawTexture.set_Rotation(0f);
		DrawTexture.set_HandleClick(false);
		AddElement(DrawTexture);
		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.set_ElementName("DesignRectTemplate");
		DesignRectTemplate.set_Rect(new UnityEngine.Rect(0f, 0f, 8.75f, 8.333333f));
		DesignRectTemplate.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		DesignRectTemplate.set_HandleClick(false);
		AddElement(DesignRectTemplate);
		WindowEx = new WindowEx(this);
		WindowEx.set_ElementName("WindowEx");
		WindowEx.set_Rect(new UnityEngine.Rect(0f, 10f, 100f, 87.39999f));
		WindowEx.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		WindowEx.set_Text(string.Empty);
		WindowEx.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		WindowEx.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		WindowEx.set_StyleBackground(StyleSkinManager.GetStyle("WindowBackground", WindowEx.get_StyleBackground()));
		WindowEx.set_StyleFrame(StyleSkinManager.GetStyle("WindowDialog", WindowEx.get_StyleFrame()));
		WindowEx.set_StyleTitle(StyleSkinManager.GetStyle("windowtitle", WindowEx.get_StyleTitle()));
		WindowEx.set_StyleButtons(StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.get_StyleButtons()));
		WindowEx.set_TitleText(string.Empty);
		WindowEx.set_ShowTitle(true);
		WindowEx.set_TitleWidth(50f);
		WindowEx.set_TitleMarignY(-3.5f);
		WindowEx.set_TabStyle(IxtaFen.WindowEx.TabSide.None);
		WindowEx.set_ButtonPadding(9f);
		WindowEx.set_ButtonSize(7.3f);
		WindowEx.set_WinOverButtonsPxl(14.5f);
		WindowEx.set_Rotation(0f);
		WindowEx.set_HandleClick(false);
		AddElement(WindowEx);
		DesignRect = new DesignRect(this);
		DesignRect.set_ElementName("DesignRect");
		DesignRect.set_Rect(new UnityEngine.Rect(4.599998f, 19.77046f, 90.625f, 61.84993f));
		DesignRect.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		DesignRect.set_HandleClick(false);
		AddElement(DesignRect);
		Box = new Box(this);
		Box.set_ElementName("Box");
		Box.set_Rect(new UnityEngine.Rect(4.375f, 84.375f, 21.2f, 9.500027f));
		Box.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		Box.set_Text(string.Empty);
		Box.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		Box.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		Box.set_Rotation(0f);
		Box.set_Style(StyleSkinManager.GetStyle("LabelWinBackGround", Box.get_Style()));
		Box.set_HandleClick(false);
		AddElement(Box);
		LabelPage = new Label(this);
		LabelPage.set_ElementName("LabelPage");
		LabelPage.set_Rect(new UnityEngine.Rect(4.849999f, 85.66676f, 20.3f, 7.500006f));
		LabelPage.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		LabelPage.set_Text(string.Empty);
		LabelPage.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		LabelPage.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		LabelPage.set_TextColor(new UnityEngine.Color(1f, 1f, 1f, 1f));
		LabelPage.set_Alignment(UnityEngine.TextAnchor.MiddleCenter);
		LabelPage.set_Rotation(0f);
		LabelPage.set_Style(StyleSkinManager.GetStyle("label", LabelPage.get_Style()));
		LabelPage.set_HandleClick(true);
		AddElement(LabelPage);
		Button_prev = new Button(this);
		Button_prev.set_ElementName("Button_prev");
		Button_prev.set_Rect(new UnityEngine.Rect(28.375f, 84.87507f, 5.375f, 9.166667f));
		Button_prev.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		Button_prev.set_Text(string.Empty);
		Button_prev.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		Button_prev.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		Button_prev.set_HandleClick(false);
		Button_prev.set_AudioClipName("ui_click");
		Button_prev.set_Rotation(0f);
		Button_prev.set_Style(StyleSkinManager.GetStyle("ButtonInfPrew", Button_prev.get_Style()));
		AddElement(Button_prev);
		Button_next = new Button(this);
		Button_next.set_ElementName("Button_next");
		Button_next.set_Rect(new UnityEngine.Rect(89.75f, 84.79f, 5.375f, 9.166667f));
		Button_next.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		Button_next.set_Text(string.Empty);
		Button_next.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		Button_next.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		Button_next.set_HandleClick(false);
		Button_next.set_AudioClipName("ui_click");
		Button_next.set_Rotation(0f);
		Button_next.set_Style(StyleSkinManager.GetStyle("ButtonInfNext", Button_next.get_Style()));
		AddElement(Button_next);
		HorizontalSliderFixed = new HorizontalSliderFixed(this);
		HorizontalSliderFixed.set_ElementName("HorizontalSliderFixed");
		HorizontalSliderFixed.set_Rect(new UnityEngine.Rect(35f, 84.87507f, 53.59998f, 9.000027f));
		HorizontalSliderFixed.set_LayoutMode(ElementBase.ElementLayoutMode.Relative);
		HorizontalSliderFixed.set_Text("HorizontalSliderFixed");
		HorizontalSliderFixed.set_Color(new UnityEngine.Color(1f, 1f, 1f, 1f));
		HorizontalSliderFixed.set_ParentRect(new UnityEngine.Rect(317f, 182f, 800f, 480f));
		ResourceCallback b = new ResourceCallback(cra, null);
		HorizontalSliderFixed.set_Texture(ResourceCache.Load("scroll_guard_2", b) as UnityEngine.Texture2D);
		HorizontalSliderFixed.set_StylePopup(StyleSkinManager.GetStyle("boxinfbaloon", HorizontalSliderFixed.get_StylePopup()));
		ResourceCallback c = new ResourceCallback(crb, null);
		HorizontalSliderFixed.set_TextureThumb(ResourceCache.Load("scroll_guard_1", c) as UnityEngine.Texture2D);
		HorizontalSliderFixed.set_Value(0);
		HorizontalSliderFixed.set_MaxValue(2);
		HorizontalSliderFixed.set_ScaleMode(UnityEngine.ScaleMode.ScaleToFit);
		HorizontalSliderFixed.set_BorderTop(0);
		HorizontalSliderFixed.set_BorderBottom(0);
		HorizontalSliderFixed.set_BorderLeft(0);
		HorizontalSliderFixed.set_BorderRight(0);
		HorizontalSliderFixed.set_Rotation(0f);
		HorizontalSliderFixed.set_HandleClick(false);
		AddElement(HorizontalSliderFixed);
	}
}
