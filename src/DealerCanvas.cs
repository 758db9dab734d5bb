/*
 * Lays out an 800 by 480 dealer screen from a fixed set of IxtaFen elements: a full-canvas
 * background texture, a window frame, four DesignRect areas, three red colored buttons and an
 * animations layer. The constructor runs Init once. Init creates each element, sets its geometry,
 * style and behaviour, registers it with AddElement and keeps it in a public field so other code
 * can reach it. Every element uses Relative layout, where 0,0,100,100 covers the whole canvas.
 */
using IxtaFen;
using UnityEngine;

public class DealerCanvas : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public WindowEx WindowEx;

	public DesignRect DesignRect;

	public ButtonColored ButtonColored;

	public ButtonColored ButtonColored_1;

	public AnimationsGUI AnimationsGUI;

	public ButtonColored ButtonColored_2;

	public DesignRect DesignRect_Baloon;

	public DesignRect DesignRect_HTML;

	public DealerCanvas()
	{
		Init();
	}

	public void Init()
	{
		// Canvas size in pixels. The Relative rects below are read against this 800 by 480 area,
		// so a width of 16 comes to 128 pixels.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "ShroomsDealer";

		// Covers the whole canvas and draws the "dealer" texture with ScaleToFit, so the image
		// keeps its proportions inside the 800 by 480 area.
		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ParentRect = new Rect(317f, 182f, 800f, 480f);
		DrawTextureAnimBg.TextureName = "dealer";
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		// This rect sits at the origin with size 9.090909 by 8.571428. It sets no text, colour or
		// parent rect, only its name, rect and layout mode.
		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.090909f, 8.571428f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		// The frame spans x 44.15 to 99.85 and y 9.67 to 97.87, roughly the right half of the
		// canvas. ShowTitle is on and TitleText is empty.
		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new Rect(44.15228f, 9.672614f, 55.69993f, 88.19998f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx.ParentRect = new Rect(317f, 182f, 800f, 480f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true;
		WindowEx.TitleWidth = 70f;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.TabStyle = WindowEx.TabSide.None;
		WindowEx.ButtonPadding = 10f;
		WindowEx.ButtonSize = 10f;
		WindowEx.WinOverButtonsPxl = 10f;
		WindowEx.Rotation = 0f;
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		// Content area from x 48.825 to 95.075 and y 19.58 to 92.5, so it lies inside the window
		// frame's bounds.
		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		DesignRect.Rect = new Rect(48.825f, 19.58333f, 46.25f, 72.91666f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);

		// The three buttons are each 16 by 9, which is 128 by 43.2 pixels on 800 by 480, and sit
		// along the bottom from y about 90.6. This one is the add button (BTN_ADD) at x 55. Each
		// button sets both a literal Text and a LocaleID.
		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		ButtonColored.Rect = new Rect(55.00002f, 90.58333f, 16f, 9f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = "Добавить";
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.ParentRect = new Rect(317f, 182f, 800f, 480f);
		ButtonColored.HandleClick = false;
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		ButtonColored.EColor = PlayerAttribute.red;
		ButtonColored.BorderLeft = 50;
		ButtonColored.BorderRight = 50;
		ButtonColored.BorderTop = 20;
		ButtonColored.BorderBottom = 20;
		ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.LocaleID = ClientTextId.BTN_ADD;
		ButtonColored.Rotation = 0f;
		AddElement(ButtonColored);

		// Back button (BTN_BACK) at x 72.8, the rightmost of the three, with the same 50/20
		// borders as the add button.
		ButtonColored_1 = new ButtonColored(this);
		ButtonColored_1.ElementName = "ButtonColored_1";
		ButtonColored_1.Rect = new Rect(72.77499f, 90.67499f, 16f, 9f);
		ButtonColored_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_1.Text = "Назад";
		ButtonColored_1.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_1.ParentRect = new Rect(317f, 182f, 800f, 480f);
		ButtonColored_1.HandleClick = false;
		ButtonColored_1.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_1.LabelStyle);
		ButtonColored_1.AudioClipName = "ui_click";
		ButtonColored_1.EColor = PlayerAttribute.red;
		ButtonColored_1.BorderLeft = 50;
		ButtonColored_1.BorderRight = 50;
		ButtonColored_1.BorderTop = 20;
		ButtonColored_1.BorderBottom = 20;
		ButtonColored_1.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_1.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_1.LocaleID = ClientTextId.BTN_BACK;
		ButtonColored_1.Rotation = 0f;
		AddElement(ButtonColored_1);

		// Animations layer spanning the whole canvas with the "box" style. It is added after the
		// first two buttons and before ButtonColored_2.
		AnimationsGUI = new AnimationsGUI(this);
		AnimationsGUI.ElementName = "AnimationsGUI";
		AnimationsGUI.Rect = new Rect(0f, 0f, 100f, 100f);
		AnimationsGUI.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI.Text = "AnimationsGUI";
		AnimationsGUI.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI.ParentRect = new Rect(317f, 182f, 800f, 480f);
		AnimationsGUI.Rotation = 0f;
		AnimationsGUI.Style = StyleSkinManager.GetStyle("box", AnimationsGUI.Style);
		AnimationsGUI.HandleClick = false;
		AddElement(AnimationsGUI);

		// Second back button with the same caption and LocaleID as ButtonColored_1. It sits at x
		// 63.6, between the other two, with narrower side borders (30) and taller top and bottom
		// borders (22).
		ButtonColored_2 = new ButtonColored(this);
		ButtonColored_2.ElementName = "ButtonColored_2";
		ButtonColored_2.Rect = new Rect(63.625f, 90.625f, 16f, 9f);
		ButtonColored_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_2.Text = "Назад";
		ButtonColored_2.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_2.ParentRect = new Rect(317f, 182f, 800f, 480f);
		ButtonColored_2.HandleClick = false;
		ButtonColored_2.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_2.LabelStyle);
		ButtonColored_2.AudioClipName = "ui_click";
		ButtonColored_2.EColor = PlayerAttribute.red;
		ButtonColored_2.BorderLeft = 30;
		ButtonColored_2.BorderRight = 30;
		ButtonColored_2.BorderTop = 22;
		ButtonColored_2.BorderBottom = 22;
		ButtonColored_2.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_2.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_2.LocaleID = ClientTextId.BTN_BACK;
		ButtonColored_2.Rotation = 0f;
		AddElement(ButtonColored_2);

		// Balloon area at the lower left, spanning x 4.2 to 42.5 and y 70.34 to 94.24.
		DesignRect_Baloon = new DesignRect(this);
		DesignRect_Baloon.ElementName = "DesignRect_Baloon";
		DesignRect_Baloon.Rect = new Rect(4.200001f, 70.34171f, 38.29999f, 23.90002f);
		DesignRect_Baloon.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_Baloon.HandleClick = false;
		AddElement(DesignRect_Baloon);

		// Lies inside the balloon rect at x 5.2 to 41.4 and y 75.62 to 91.12. That is 1 unit in
		// from its left edge and about 5.3 down from its top.
		DesignRect_HTML = new DesignRect(this);
		DesignRect_HTML.ElementName = "DesignRect_HTML";
		DesignRect_HTML.Rect = new Rect(5.2f, 75.61669f, 36.20002f, 15.50002f);
		DesignRect_HTML.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_HTML.HandleClick = false;
		AddElement(DesignRect_HTML);
	}
}
