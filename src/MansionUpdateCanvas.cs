/*
 * Builds a 434 by 450 window canvas with a WindowEx frame and two red colored buttons along its
 * lower edge. The constructor runs Init once. Init creates each element, sets its Relative rect,
 * styles and click sound, then registers it with AddElement and keeps it in a public field.
 */
using IxtaFen;
using UnityEngine;

public class MansionUpdateCanvas : IxtaFen.Canvas
{
	public WindowEx WindowEx;

	public ButtonColored ButtonColored;

	public ButtonColored ButtonColored_1;

	public MansionUpdateCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 434f, 450f);
		CanvasName = "MansionUpdateWnd";

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// The frame covers the full width and the top 95 of the height. That leaves the bottom 5,
		// or 22.5 pixels, outside it.
		WindowEx.Rect = new Rect(0f, 0f, 100f, 95f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx.ParentRect = new Rect(608f, 214.5f, 434f, 450f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("WindowTitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true;
		WindowEx.TitleWidth = 59.82944f;
		WindowEx.TitleMarignY = -4.044189f;
		WindowEx.TabStyle = WindowEx.TabSide.None;
		WindowEx.ButtonPadding = 10f;
		WindowEx.ButtonSize = 10f;
		WindowEx.WinOverButtonsPxl = 10f;
		WindowEx.Rotation = 0f;
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		// Both buttons are 32.25806 by 12.44444, which is 140 by 56 pixels on 434 by 450. This one
		// spans x 16.15 to 48.41 and y 86.22 to 98.67, so it starts inside the frame and runs
		// below the frame's bottom at 95.
		ButtonColored.Rect = new Rect(16.15207f, 86.22222f, 32.25806f, 12.44444f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = "ButtonColored";
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.ParentRect = new Rect(608f, 214.5f, 434f, 450f);
		ButtonColored.HandleClick = false;
		// Style and LabelStyle both come from the "ButtonColored" skin entry, and all four borders
		// are zero. No LocaleID is set on either button.
		ButtonColored.Style = StyleSkinManager.GetStyle("ButtonColored", ButtonColored.Style);
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("ButtonColored", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		ButtonColored.EColor = PlayerAttribute.red;
		ButtonColored.BorderLeft = 0;
		ButtonColored.BorderRight = 0;
		ButtonColored.BorderTop = 0;
		ButtonColored.BorderBottom = 0;
		// This button uses near-white text (0.985 per colour channel), while ButtonColored_1 uses
		// pure white.
		ButtonColored.TextColor = new Color(0.9850746f, 0.9850746f, 0.9850746f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.Rotation = 0f;
		AddElement(ButtonColored);

		ButtonColored_1 = new ButtonColored(this);
		ButtonColored_1.ElementName = "ButtonColored_1";
		// Starts at x 50.53, about 2.12 units (9.2 pixels) right of the first button's end at
		// 48.41. It sits on nearly the same row, at 86.11 versus 86.22.
		ButtonColored_1.Rect = new Rect(50.52995f, 86.11111f, 32.25806f, 12.44444f);
		ButtonColored_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_1.Text = "ButtonColored";
		ButtonColored_1.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_1.ParentRect = new Rect(608f, 214.5f, 434f, 450f);
		ButtonColored_1.HandleClick = false;
		ButtonColored_1.Style = StyleSkinManager.GetStyle("ButtonColored", ButtonColored_1.Style);
		ButtonColored_1.LabelStyle = StyleSkinManager.GetStyle("ButtonColored", ButtonColored_1.LabelStyle);
		ButtonColored_1.AudioClipName = "ui_click";
		ButtonColored_1.EColor = PlayerAttribute.red;
		ButtonColored_1.BorderLeft = 0;
		ButtonColored_1.BorderRight = 0;
		ButtonColored_1.BorderTop = 0;
		ButtonColored_1.BorderBottom = 0;
		ButtonColored_1.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_1.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_1.Rotation = 0f;
		AddElement(ButtonColored_1);
	}
}
