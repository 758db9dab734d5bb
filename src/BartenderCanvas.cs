/*
 * Lays out the 800×480 tavern bartender screen: a full-size background texture named bartender, a
 * WindowEx frame, a red Drink button, and a cost line made of a styled Label paired with an
 * HTMLContent. It also adds a descriptive text label, a RoundaboutBox and a full-size
 * AnimationsGUI. The constructor calls Init, which creates each element with this canvas as owner,
 * sets its fields and passes it to AddElement in the order shown. Every element except
 * DesignRectTemplate gets the same ParentRect, 276,95 with the canvas size 800×480.
 */
using UnityEngine;

public class BartenderCanvas : IxtaFen.Canvas
{

	public IxtaFen.DrawTextureAnimBgPlaneElement DrawTextureAnimBg;
	public IxtaFen.DesignRect DesignRectTemplate;
	public IxtaFen.WindowEx WindowEx;
	public IxtaFen.ButtonColored ButtonDrink;
	public IxtaFen.Label Label;
	public IxtaFen.HTMLContent HTMLContent_Cost;
	public IxtaFen.Label Label_1;
	public IxtaFen.RoundaboutBox RoundaboutBox;
	public IxtaFen.AnimationsGUI AnimationsGUI_bartender;
	
	public BartenderCanvas()
	{
		Init();
	}
	
	public void Init()
	{
		// The canvas is sized 800×480, and the ParentRect of each element below repeats that width
		// and height.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Tavern_Bartender";
		DrawTextureAnimBg = new IxtaFen.DrawTextureAnimBgPlaneElement(this); 
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f); 
		DrawTextureAnimBg.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		DrawTextureAnimBg.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		DrawTextureAnimBg.TextureName = "bartender";
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit; 
		DrawTextureAnimBg.Rotation = 0.000000f; 
		DrawTextureAnimBg.HandleClick = false; 
		
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new IxtaFen.DesignRect(this); 
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		// DesignRectTemplate only gets a name, a rect, Relative layout and HandleClick; unlike the
		// other elements it has no ParentRect, text or color.
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.090909f, 8.571428f); 
		DesignRectTemplate.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		DesignRectTemplate.HandleClick = false; 
		
		AddElement(DesignRectTemplate);

		WindowEx = new IxtaFen.WindowEx(this); 
		WindowEx.ElementName = "WindowEx";
		// The window spans x 46 to 99 and y 11.37 to 96.47 (11.36667 + 85.09998); the Drink button
		// below runs down to 98.47, so it crosses the window's lower edge by 2.
		WindowEx.Rect = new Rect(46f, 11.366670f, 53f, 85.099976f); 
		WindowEx.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		WindowEx.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground); 
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame); 
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle); 
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", WindowEx.StyleButtons); 
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true; 
		WindowEx.TitleWidth = 70.000000f; 
		// TitleText is empty while ShowTitle is true; the title is 70 wide with a TitleMarignY of
		// -3.
		WindowEx.TitleMarignY = -3.000000f; 
		WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None; 
		WindowEx.ButtonPadding = 10.000000f; 
		WindowEx.ButtonSize = 10.000000f; 
		WindowEx.WinOverButtonsPxl = 10.000000f; 
		WindowEx.Rotation = 0.000000f; 
		WindowEx.HandleClick = false; 
		
		AddElement(WindowEx);

		ButtonDrink = new IxtaFen.ButtonColored(this); 
		ButtonDrink.ElementName = "ButtonDrink";
		// Drink spans x 63.28 to 80.58, so its centre at 71.93 sits close to the window's centre
		// at 72.5 (46 + 53 / 2).
		ButtonDrink.Rect = new Rect(63.275090f, 89.466660f, 17.300000f, 9f); 
		ButtonDrink.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		ButtonDrink.Text = "Пить";
		// Color and EColor both select red, while TextColor keeps the caption white; borders are
		// 50 left and right and 20 top and bottom.
		ButtonDrink.Color = new Color(1.000000f, 0.000000f, 0.000000f, 1.000000f); 
		ButtonDrink.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		ButtonDrink.HandleClick = false; 
		ButtonDrink.LabelStyle = StyleSkinManager.GetStyle("label", ButtonDrink.LabelStyle); 
		ButtonDrink.AudioClipName = "ui_click";
		ButtonDrink.EColor = PlayerAttribute.red; 
		ButtonDrink.BorderLeft = 50; 
		ButtonDrink.BorderRight = 50; 
		ButtonDrink.BorderTop = 20; 
		ButtonDrink.BorderBottom = 20; 
		ButtonDrink.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		ButtonDrink.Alignment = TextAnchor.MiddleCenter; 
		ButtonDrink.LocaleID = ClientTextId.BTN_DRINK; 
		ButtonDrink.Rotation = 0.000000f; 
		
		AddElement(ButtonDrink);

		Label = new IxtaFen.Label(this); 
		Label.ElementName = "Label";
		// This empty Label with the labelwinbackground style frames HTMLContent_Cost: its box, x
		// 53.02 to 92.82 and y 77.62 to 86.32, surrounds the HTML box at 54.13 to 91.53 and 78.85
		// to 85.35, leaving about 1 to 1.3 on each side.
		Label.Rect = new Rect(53.024990f, 77.616940f, 39.799960f, 8.700031f); 
		Label.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Label.Text = string.Empty;
		Label.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		Label.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label.Alignment = TextAnchor.MiddleCenter; 
		Label.Rotation = 0.000000f; 
		Label.Style = StyleSkinManager.GetStyle("labelwinbackground", Label.Style); 
		// Labels and HTML elements here take HandleClick true, while the background, window,
		// button, box and animation elements take false.
		Label.HandleClick = true; 
		
		AddElement(Label);

		HTMLContent_Cost = new IxtaFen.HTMLContent(this); 
		HTMLContent_Cost.ElementName = "HTMLContent_Cost";
		HTMLContent_Cost.Rect = new Rect(54.125f, 78.850243f, 37.400020f, 6.500033f); 
		HTMLContent_Cost.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		HTMLContent_Cost.Text = "HTMLContent";
		HTMLContent_Cost.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		HTMLContent_Cost.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		// Text repeats the type name and HtmlText starts empty; Init writes no cost into it.
		HTMLContent_Cost.HtmlText = string.Empty;
		HTMLContent_Cost.Rotation = 0.000000f; 
		HTMLContent_Cost.HandleClick = true; 
		
		AddElement(HTMLContent_Cost);

		Label_1 = new IxtaFen.Label(this); 
		Label_1.ElementName = "Label_1";
		Label_1.Rect = new Rect(51.424990f, 49.658390f, 42.500000f, 26.700000f); 
		Label_1.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		// Label_1 carries both a literal Russian line in Text and the DLG_TAVERN_BARTENDER
		// LocaleID; its box, y 49.66 to 76.36, ends just above the cost label at 77.62.
		Label_1.Text = "Если твоя пятая точка ищет приключений, попробуй моего Волшебного Эля. Держу пари, после этого ты не сможешь перестать махать этим своим мечом.";
		Label_1.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label_1.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		Label_1.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label_1.Alignment = TextAnchor.MiddleCenter; 
		Label_1.LocaleID = ClientTextId.DLG_TAVERN_BARTENDER; 
		Label_1.Rotation = 0.000000f; 
		Label_1.Style = StyleSkinManager.GetStyle("label", Label_1.Style); 
		Label_1.HandleClick = true; 
		
		AddElement(Label_1);

		RoundaboutBox = new IxtaFen.RoundaboutBox(this); 
		RoundaboutBox.ElementName = "RoundaboutBox";
		// RoundaboutBox fills x 54.55 to 91.35 and y 23.5 to 51.6, the upper part of the window
		// above the text label.
		RoundaboutBox.Rect = new Rect(54.549940f, 23.500000f, 36.800030f, 28.100000f); 
		RoundaboutBox.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		RoundaboutBox.Text = "RoundaboutBox";
		RoundaboutBox.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		RoundaboutBox.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		RoundaboutBox.Rotation = 0.000000f; 
		RoundaboutBox.HandleClick = false; 
		
		AddElement(RoundaboutBox);

		AnimationsGUI_bartender = new IxtaFen.AnimationsGUI(this); 
		AnimationsGUI_bartender.ElementName = "AnimationsGUI_bartender";
		// Like the background, the animation layer takes the full 0,0,100,100 rect; it is the last
		// element added.
		AnimationsGUI_bartender.Rect = new Rect(0f, 0f, 100f, 100f); 
		AnimationsGUI_bartender.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		AnimationsGUI_bartender.Text = "AnimationsGUI";
		AnimationsGUI_bartender.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		AnimationsGUI_bartender.ParentRect = new Rect(276f, 95f, 800f, 480f); 
		AnimationsGUI_bartender.Rotation = 0.000000f; 
		AnimationsGUI_bartender.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_bartender.Style); 
		AnimationsGUI_bartender.HandleClick = false; 
		
		AddElement(AnimationsGUI_bartender);

	}
			
}
