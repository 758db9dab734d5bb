/*
 * Builds a fixed 725 by 330 friends board canvas. It holds a window frame, a red colored button
 * and a design rectangle. The constructor runs Init, which creates each element, sets its layout,
 * colors and skin styles, and adds it to the canvas in that order. The three public fields keep
 * references to the elements so other code can reach them after construction.
 */
using UnityEngine;
using IxtaFen;

public class FriendsBoardCanvas : IxtaFen.Canvas
{
	public WindowEx WindowEx;
	public ButtonColored ButtonColored;
	public DesignRect DesignRect;

	public FriendsBoardCanvas()
	{
		Init();
	}


	public void Init()
	{
		// Canvas size is in pixels, while each child below uses Relative layout mode. For example,
		// WindowEx uses 0,0,100,100, so its Rect is not a pixel size.
		Rect = new Rect(0, 0, 725, 330);
		CanvasName = "InfBoardFriends";
		
		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new Rect(0, 0, 100, 100);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		// ParentRect repeats the 725 by 330 canvas size, so both children carry the same parent
		// dimensions.
		WindowEx.ParentRect = new Rect(354.5f, 257f, 725f, 330f);
		WindowEx.TabStyle = WindowEx.TabSide.Top;
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = false;
		WindowEx.TitleWidth = 50;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.ButtonPadding = 30;
		WindowEx.ButtonSize = 9.3f;
		WindowEx.WinOverButtonsPxl = 7;
		WindowEx.Rotation = 0;
		WindowEx.HandleClick = false;
		// Each style is looked up by skin name, and the element's current style is passed along
		// with it.
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowBorderInventory", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleTabUpper", WindowEx.StyleButtons);
		AddElement(WindowEx);
		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		ButtonColored.Rect = new Rect(78.91734f, -5.618181f, 21.8f, 14.30001f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = "ButtonColored";
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.ParentRect = new Rect(354.5f, 257f, 725f, 330f);
		ButtonColored.HandleClick = false;
		// EColor is set to the red player attribute, alongside a red tint in Color.
		ButtonColored.EColor = PlayerAttribute.red;
		// The left and right borders are 30 and the top and bottom borders are 22 around the
		// button graphic.
		ButtonColored.BorderLeft = 30;
		ButtonColored.BorderRight = 30;
		ButtonColored.BorderTop = 22;
		ButtonColored.BorderBottom = 22;
		ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.Rotation = 0f;
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		AddElement(ButtonColored);
		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		// The design rectangle is placed inside the window area below the tab strip.
		DesignRect.Rect = new Rect(2.241379f, 14.39394f, 95.89999f, 80f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);
	}
}
