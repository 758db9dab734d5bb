/*
 * Builds the merchant screen's fixed layout on an 800x480 canvas, all in relative layout. Behind
 * everything are a background texture named "merchant" and an AnimationsGUI layer. The left window
 * holds the equipment and bag areas. On the right, a MerchantTab strip sits over an HTML text area
 * and the merchant area. Two red colored buttons share the bottom right. The constructor runs
 * Init, and Canvas draws the elements in the order they are added, so the background is drawn
 * before the windows and buttons that cover it.
 */
using IxtaFen;
using UnityEngine;

public class MerchantWindowLayout : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public AnimationsGUI AnimationsGUI;

	public WindowEx WindowEx_1;

	public DesignRect DesignRect_Equip;

	public DesignRect DesignRect_Bag;

	public MerchantTab WindowEx_2;

	public DesignRect DesignRect_Merchant;

	public HTMLContent HTMLContent;

	public ButtonColored ButtonColored_NewItems;

	public ButtonColored ButtonColored;

	public MerchantWindowLayout()
	{
		// Init runs once from the constructor. A second call would add duplicate elements, because
		// AddElement only appends to the element list.
		Init();
	}

	public void Init()
	{
		// Set before any element is added, because AddElement derives each element's ParentRect
		// from the canvas rect.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Merchant";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		// ScaleToFit keeps the texture's aspect ratio and fits the whole texture inside the rect,
		// so bands can be left at the edges.
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "merchant";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		AnimationsGUI = new AnimationsGUI(this);
		AnimationsGUI.ElementName = "AnimationsGUI";
		AnimationsGUI.Rect = new Rect(0f, 0f, 100f, 100f);
		AnimationsGUI.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI.Text = "AnimationsGUI";
		AnimationsGUI.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI.Rotation = 0f;
		AnimationsGUI.Style = StyleSkinManager.GetStyle("box", AnimationsGUI.Style);
		AnimationsGUI.ParentRect = new Rect(0f, 0f, 800f, 480f);
		AnimationsGUI.HandleClick = false;
		AddElement(AnimationsGUI);

		WindowEx_1 = new WindowEx(this);
		WindowEx_1.ElementName = "WindowEx_1";
		// The left window covers x 1–48 and y 9.67261–97.87261 (9.67261 + 88.2).
		WindowEx_1.Rect = new Rect(1f, 9.67261f, 47f, 88.2f);
		WindowEx_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx_1.Text = "WindowEx_1";
		WindowEx_1.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx_1.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx_1.StyleBackground);
		WindowEx_1.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx_1.StyleFrame);
		WindowEx_1.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx_1.StyleTitle);
		WindowEx_1.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx_1.StyleButtons);
		WindowEx_1.TitleText = string.Empty;
		WindowEx_1.ShowTitle = true;
		WindowEx_1.TitleWidth = 70f;
		WindowEx_1.TitleMarignY = -3.5f;
		WindowEx_1.ButtonPadding = 10f;
		WindowEx_1.ButtonSize = 10f;
		WindowEx_1.WinOverButtonsPxl = 10f;
		WindowEx_1.Rotation = 0f;
		WindowEx_1.TabStyle = WindowEx.TabSide.Top;
		WindowEx_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx_1.HandleClick = false;
		AddElement(WindowEx_1);

		DesignRect_Equip = new DesignRect(this);
		DesignRect_Equip.ElementName = "DesignRect_Equip";
		// Equipment takes x 3–46 and y 18–54. The bag sits below it at y 58–74 with the same
		// columns. Both fit inside the left window's 1–48.
		DesignRect_Equip.Rect = new Rect(3f, 18f, 43f, 36f);
		DesignRect_Equip.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_Equip.HandleClick = false;
		AddElement(DesignRect_Equip);

		DesignRect_Bag = new DesignRect(this);
		DesignRect_Bag.ElementName = "DesignRect_Bag";
		DesignRect_Bag.Rect = new Rect(3f, 58f, 43f, 16f);
		DesignRect_Bag.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_Bag.HandleClick = false;
		AddElement(DesignRect_Bag);

		WindowEx_2 = new MerchantTab(this);
		WindowEx_2.ElementName = "WindowEx_2";
		// Same top and width as the left window but placed at x 52–99. Its height is only 10,
		// which makes a strip above the right-hand content.
		WindowEx_2.Rect = new Rect(52f, 9.67261f, 47f, 10f);
		WindowEx_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx_2.Text = string.Empty;
		WindowEx_2.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx_2.Rotation = 0f;
		WindowEx_2.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx_2.HandleClick = false;
		AddElement(WindowEx_2);

		DesignRect_Merchant = new DesignRect(this);
		DesignRect_Merchant.ElementName = "DesignRect_Merchant";
		// The merchant area spans x 50.49–96.29 and y 49.9–81.6. It starts just below the HTML
		// area, which ends at y 48.
		DesignRect_Merchant.Rect = new Rect(50.49f, 49.9f, 45.8f, 31.7f);
		DesignRect_Merchant.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_Merchant.HandleClick = false;
		AddElement(DesignRect_Merchant);

		HTMLContent = new HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		// The HTML area covers x 53–98 and y 20–48, right under the tab strip (9.67261 + 10). It
		// is the only element here with HandleClick set to true.
		HTMLContent.Rect = new Rect(53f, 20f, 45f, 28f);
		HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = string.Empty;
		HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
		// Both Text and HtmlText start empty, so this area shows nothing until other code fills
		// HtmlText.
		HTMLContent.HtmlText = string.Empty;
		HTMLContent.Rotation = 0f;
		HTMLContent.ParentRect = new Rect(0f, 0f, 800f, 480f);
		HTMLContent.HandleClick = true;
		AddElement(HTMLContent);

		ButtonColored_NewItems = new ButtonColored(this);
		ButtonColored_NewItems.ElementName = "ButtonColored_NewItems";
		// The two buttons share the row y 90.6–99.6. This one covers x 53–73 and the OK button
		// covers 77–97, leaving a 4-unit gap.
		ButtonColored_NewItems.Rect = new Rect(53f, 90.6f, 20f, 9f);
		ButtonColored_NewItems.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_NewItems.Text = string.Empty;
		ButtonColored_NewItems.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_NewItems.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_NewItems.LabelStyle);
		ButtonColored_NewItems.AudioClipName = "ui_click";
		ButtonColored_NewItems.EColor = PlayerAttribute.red;
		ButtonColored_NewItems.BorderLeft = 50;
		ButtonColored_NewItems.BorderRight = 50;
		ButtonColored_NewItems.BorderTop = 20;
		ButtonColored_NewItems.BorderBottom = 20;
		ButtonColored_NewItems.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_NewItems.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_NewItems.Rotation = 0f;
		// Text is left empty here. The caption is given only as the LocaleID.
		ButtonColored_NewItems.LocaleID = ClientTextId.BTN_NEW_ITEMS;
		ButtonColored_NewItems.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_NewItems.HandleClick = false;
		AddElement(ButtonColored_NewItems);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		ButtonColored.Rect = new Rect(77f, 90.6f, 20f, 9f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = string.Empty;
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		ButtonColored.EColor = PlayerAttribute.red;
		ButtonColored.BorderLeft = 50;
		ButtonColored.BorderRight = 50;
		ButtonColored.BorderTop = 20;
		ButtonColored.BorderBottom = 20;
		ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.Rotation = 0f;
		ButtonColored.LocaleID = ClientTextId.BTN_OK;
		ButtonColored.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

	}
}
