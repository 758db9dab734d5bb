/*
 * Lays out the 800×480 suspicious-stranger screen from the same kinds of parts as the bartender
 * screen. These are a full-size background texture, a WindowEx frame, and two text areas, each a
 * styled Label paired with an HTMLContent. It adds Previous, Next and Start Quest buttons and a
 * full-size AnimationsGUI. The constructor calls Init, which creates each element with this canvas
 * as owner, sets its fields and passes it to AddElement in the order shown. Every element except
 * DesignRectTemplate shares the ParentRect 425,199.5 with size 800×480.
 */
using UnityEngine;

public class TavernStrangerCanvas : IxtaFen.Canvas
{

	public IxtaFen.DrawTextureAnimBgPlaneElement DrawTextureAnimBg;
	public IxtaFen.DesignRect DesignRectTemplate;
	public IxtaFen.WindowEx WindowEx;
	public IxtaFen.ButtonColored ButtonColored_Prev;
	public IxtaFen.ButtonColored ButtonColored_Next;
	public IxtaFen.ButtonColored ButtonColored_Start;
	public IxtaFen.Label Label;
	public IxtaFen.HTMLContent HTMLContent_QuestCostInfo;
	public IxtaFen.Label Label_1;
	public IxtaFen.HTMLContent HTMLContent_Quest_Descr;
	public IxtaFen.AnimationsGUI AnimationsGUI_stranger;
	
	public TavernStrangerCanvas()
	{
		Init();
	}
	
	public void Init()
	{
		// Every ParentRect below repeats this 800×480 size; the position 425,199.5 matches
		// SpinnerCanvas, while the bartender screen uses 276,95.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Tavern_Suspicious_stranger";
		DrawTextureAnimBg = new IxtaFen.DrawTextureAnimBgPlaneElement(this); 
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f); 
		DrawTextureAnimBg.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		DrawTextureAnimBg.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		DrawTextureAnimBg.TextureName = "Suspicious stranger";
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit; 
		DrawTextureAnimBg.Rotation = 0.000000f; 
		DrawTextureAnimBg.HandleClick = false; 
		
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new IxtaFen.DesignRect(this); 
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		// As on the bartender screen, DesignRectTemplate sets only name, rect, Relative layout and
		// HandleClick, with no ParentRect.
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.090909f, 8.571428f); 
		DesignRectTemplate.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		DesignRectTemplate.HandleClick = false; 
		
		AddElement(DesignRectTemplate);

		WindowEx = new IxtaFen.WindowEx(this); 
		WindowEx.ElementName = "WindowEx";
		// The window runs x 45 to 98 and y 11.37 to 96.47, one unit left of the bartender window
		// at 46; its title and button settings match that screen.
		WindowEx.Rect = new Rect(45f, 11.366670f, 53f, 85.099976f); 
		WindowEx.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		WindowEx.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground); 
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame); 
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle); 
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", WindowEx.StyleButtons); 
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true; 
		WindowEx.TitleWidth = 70.000000f; 
		WindowEx.TitleMarignY = -3.000000f; 
		WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None; 
		WindowEx.ButtonPadding = 10.000000f; 
		WindowEx.ButtonSize = 10.000000f; 
		WindowEx.WinOverButtonsPxl = 10.000000f; 
		WindowEx.Rotation = 0.000000f; 
		WindowEx.HandleClick = false; 
		
		AddElement(WindowEx);

		ButtonColored_Prev = new IxtaFen.ButtonColored(this); 
		ButtonColored_Prev.ElementName = "ButtonColored_Prev";
		// Prev spans x 55.08 to 71.78 and Next starts at 72.25, leaving a 0.475 gap; the pair ends
		// at 88.35, and both run y 88.87 to 97.87, past the window's lower edge at 96.47.
		ButtonColored_Prev.Rect = new Rect(55.075020f, 88.866654f, 16.700010f, 9f); 
		ButtonColored_Prev.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		ButtonColored_Prev.Text = "Предыдущий";
		// All three buttons set Color and EColor red, white centred text, the ui_click sound and
		// borders of 50 left and right, 20 top and bottom; only name, rect, Text and LocaleID
		// differ.
		ButtonColored_Prev.Color = new Color(1.000000f, 0.000000f, 0.000000f, 1.000000f); 
		ButtonColored_Prev.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		ButtonColored_Prev.HandleClick = false; 
		ButtonColored_Prev.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_Prev.LabelStyle); 
		ButtonColored_Prev.AudioClipName = "ui_click";
		ButtonColored_Prev.EColor = PlayerAttribute.red; 
		ButtonColored_Prev.BorderLeft = 50; 
		ButtonColored_Prev.BorderRight = 50; 
		ButtonColored_Prev.BorderTop = 20; 
		ButtonColored_Prev.BorderBottom = 20; 
		ButtonColored_Prev.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		ButtonColored_Prev.Alignment = TextAnchor.MiddleCenter; 
		// BTN_PREVIOUS goes with the Предыдущий text; Next and Start pair BTN_NEXT and
		// BTN_START_QUEST with their own Russian strings in the same way.
		ButtonColored_Prev.LocaleID = ClientTextId.BTN_PREVIOUS; 
		ButtonColored_Prev.Rotation = 0.000000f; 
		
		AddElement(ButtonColored_Prev);

		ButtonColored_Next = new IxtaFen.ButtonColored(this); 
		ButtonColored_Next.ElementName = "ButtonColored_Next";
		ButtonColored_Next.Rect = new Rect(72.250008f, 88.866654f, 16.100020f, 9f); 
		ButtonColored_Next.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		ButtonColored_Next.Text = "Следующий";
		ButtonColored_Next.Color = new Color(1.000000f, 0.000000f, 0.000000f, 1.000000f); 
		ButtonColored_Next.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		ButtonColored_Next.HandleClick = false; 
		ButtonColored_Next.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_Next.LabelStyle); 
		ButtonColored_Next.AudioClipName = "ui_click";
		ButtonColored_Next.EColor = PlayerAttribute.red; 
		ButtonColored_Next.BorderLeft = 50; 
		ButtonColored_Next.BorderRight = 50; 
		ButtonColored_Next.BorderTop = 20; 
		ButtonColored_Next.BorderBottom = 20; 
		ButtonColored_Next.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		ButtonColored_Next.Alignment = TextAnchor.MiddleCenter; 
		ButtonColored_Next.LocaleID = ClientTextId.BTN_NEXT; 
		ButtonColored_Next.Rotation = 0.000000f; 
		
		AddElement(ButtonColored_Next);

		ButtonColored_Start = new IxtaFen.ButtonColored(this); 
		ButtonColored_Start.ElementName = "ButtonColored_Start";
		// Start is 26 wide, x 59.13 to 85.13, so its centre at 72.13 lines up within half a unit
		// with the midpoint of the Prev and Next pair, (55.08 + 88.35) / 2 ≈ 71.71.
		ButtonColored_Start.Rect = new Rect(59.125f, 76.916687f, 25.999990f, 9f); 
		ButtonColored_Start.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		ButtonColored_Start.Text = "Начать Квест";
		ButtonColored_Start.Color = new Color(1.000000f, 0.000000f, 0.000000f, 1.000000f); 
		ButtonColored_Start.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		ButtonColored_Start.HandleClick = false; 
		ButtonColored_Start.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_Start.LabelStyle); 
		ButtonColored_Start.AudioClipName = "ui_click";
		ButtonColored_Start.EColor = PlayerAttribute.red; 
		ButtonColored_Start.BorderLeft = 50; 
		ButtonColored_Start.BorderRight = 50; 
		ButtonColored_Start.BorderTop = 20; 
		ButtonColored_Start.BorderBottom = 20; 
		ButtonColored_Start.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		ButtonColored_Start.Alignment = TextAnchor.MiddleCenter; 
		ButtonColored_Start.LocaleID = ClientTextId.BTN_START_QUEST; 
		ButtonColored_Start.Rotation = 0.000000f; 
		
		AddElement(ButtonColored_Start);

		// Vertically the content stacks without overlap: description label y 19.99 to 58.59, this
		// cost label 60.22 to 75.62, Start button 76.92 to 85.92, then Prev and Next 88.87 to
		// 97.87.
		Label = new IxtaFen.Label(this); 
		Label.ElementName = "Label";
		Label.Rect = new Rect(50.824980f, 60.216759f, 41.800020f, 15.400020f); 
		Label.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Label.Text = string.Empty;
		Label.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		Label.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label.Alignment = TextAnchor.MiddleCenter; 
		Label.Rotation = 0.000000f; 
		Label.Style = StyleSkinManager.GetStyle("labelwinbackground", Label.Style); 
		Label.HandleClick = true; 
		
		AddElement(Label);

		HTMLContent_QuestCostInfo = new IxtaFen.HTMLContent(this); 
		HTMLContent_QuestCostInfo.ElementName = "HTMLContent_QuestCostInfo";
		// Unlike the bartender cost line, this HTML box is wider than its framing Label: x 50.06
		// to 93.26 against 50.82 to 92.62, so it sticks out about 0.6 to 0.8 on each side, while
		// its height, 61.1 to 75.4, fits inside 60.22 to 75.62.
		HTMLContent_QuestCostInfo.Rect = new Rect(50.060000f, 61.099998f, 43.200000f, 14.300000f); 
		HTMLContent_QuestCostInfo.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		HTMLContent_QuestCostInfo.Text = "HTMLContent";
		HTMLContent_QuestCostInfo.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		HTMLContent_QuestCostInfo.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		// Both HTMLContent elements start with an empty HtmlText and a Text that repeats the type
		// name; Init writes no quest or cost content into them.
		HTMLContent_QuestCostInfo.HtmlText = string.Empty;
		HTMLContent_QuestCostInfo.Rotation = 0.000000f; 
		HTMLContent_QuestCostInfo.HandleClick = true; 
		
		AddElement(HTMLContent_QuestCostInfo);

		Label_1 = new IxtaFen.Label(this); 
		Label_1.ElementName = "Label_1";
		// Label_1 has no text of its own and, like Label, uses the labelwinbackground style, here
		// paired with the quest description box.
		Label_1.Rect = new Rect(50.56800f, 19.992940f, 41.800020f, 38.600000f); 
		Label_1.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Label_1.Text = string.Empty;
		Label_1.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label_1.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		Label_1.TextColor = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Label_1.Alignment = TextAnchor.MiddleCenter; 
		Label_1.Rotation = 0.000000f; 
		Label_1.Style = StyleSkinManager.GetStyle("labelwinbackground", Label_1.Style); 
		Label_1.HandleClick = true; 
		
		AddElement(Label_1);

		HTMLContent_Quest_Descr = new IxtaFen.HTMLContent(this); 
		HTMLContent_Quest_Descr.ElementName = "HTMLContent_Quest_Descr";
		// The description box runs x 50.00 to 92.80 and y 21.63 to 57.73; against Label_1 at 50.57
		// to 92.37 and 19.99 to 58.59 it again extends about 0.5 past each side while staying
		// inside vertically.
		HTMLContent_Quest_Descr.Rect = new Rect(50.001000f, 21.633320f, 42.799970f, 36.100000f); 
		HTMLContent_Quest_Descr.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		HTMLContent_Quest_Descr.Text = "HTMLContent";
		HTMLContent_Quest_Descr.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		HTMLContent_Quest_Descr.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		HTMLContent_Quest_Descr.HtmlText = string.Empty;
		HTMLContent_Quest_Descr.Rotation = 0.000000f; 
		HTMLContent_Quest_Descr.HandleClick = true; 
		
		AddElement(HTMLContent_Quest_Descr);

		AnimationsGUI_stranger = new IxtaFen.AnimationsGUI(this); 
		AnimationsGUI_stranger.ElementName = "AnimationsGUI_stranger";
		// The AnimationsGUI is added last with the full 0,0,100,100 rect and the box style, the
		// same setup as on the bartender screen.
		AnimationsGUI_stranger.Rect = new Rect(0f, 0f, 100f, 100f); 
		AnimationsGUI_stranger.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		AnimationsGUI_stranger.Text = "AnimationsGUI";
		AnimationsGUI_stranger.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		AnimationsGUI_stranger.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		AnimationsGUI_stranger.Rotation = 0.000000f; 
		AnimationsGUI_stranger.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_stranger.Style); 
		AnimationsGUI_stranger.HandleClick = false; 
		
		AddElement(AnimationsGUI_stranger);

	}
			
}
