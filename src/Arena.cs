/*
 * Builds the arena canvas's fixed layout on an 800×480 design. It holds a full-size "arena"
 * background and animation layer, the opponent's name and an attack button on the left. On the
 * right is a window holding two slot toolbars, a tab area overlaid with HTML text, a red timer
 * bar, a cost text and a search button. The constructor runs Init, so every field is set once an
 * Arena exists. Texts start empty and buttons take their captions from locale ids, leaving content
 * and click handling to the code that owns the canvas.
 */
using IxtaFen;
using UnityEngine;

public class Arena : IxtaFen.Canvas
{
	/// <summary>
	/// Background drawn from the texture named "arena", scaled to fit, covering the whole canvas
	/// and not taking clicks.
	/// </summary>
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	/// <summary>
	/// A bare layout rectangle: it gets only a name, a rect, a layout mode and no click handling,
	/// with no text or style.
	/// </summary>
	public DesignRect DesignRectTemplate;

	/// <summary>
	/// Full-canvas layer in the "box" style; AnimationStarter.Play can put a sprite clip on an
	/// AnimationsGUI like this one and start it.
	/// </summary>
	public AnimationsGUI AnimationsGUI;

	/// <summary>
	/// Empty until the canvas's owner writes the opponent's name into it.
	/// </summary>
	public Label OpponentName_Label;

	/// <summary>
	/// Red button whose caption comes from BTN_ATTACK; it sits at y 84, the same row as the cost
	/// text.
	/// </summary>
	public ButtonColored Btn_Attack;

	/// <summary>
	/// Left-hand area spanning x 4 to 37.75 and y 20 to 86.6.
	/// </summary>
	public DesignRect DesignRect_NotOpponent;

	/// <summary>
	/// Right-hand window, x about 44.2 to 99.9, with its tab buttons along the top; the toolbars,
	/// tab area and timer bar lie within its span.
	/// </summary>
	public WindowEx WindowEx;

	/// <summary>
	/// Left slot toolbar, x 47 to 59; like Toolbar_1 it starts with Value -1.
	/// </summary>
	public SlotToolbar Toolbar;

	/// <summary>
	/// Starts at x 59, where Toolbar ends (47 + 12), and runs to 96, so the two toolbars sit edge
	/// to edge.
	/// </summary>
	public SlotToolbar Toolbar_1;

	/// <summary>
	/// Same rect as HTMLContent (51, 48, 40.6 by 28.1), so the HTML text fills exactly this tab
	/// area.
	/// </summary>
	public DesignRect DesignRect_Tab;

	/// <summary>
	/// Starts with empty HTML text, to be filled by the canvas's owner.
	/// </summary>
	public HTMLContent HTMLContent;

	/// <summary>
	/// Red bar starting at 0 of a MaxValue of 100, with no number drawn on it because WriteValue
	/// and WriteValueInPercent are both false.
	/// </summary>
	public ProgressBarColored ProgressBar_Timer;

	/// <summary>
	/// Cost text at x 48 to 70, to the left of the search button, which starts at 72.775.
	/// </summary>
	public HTMLContent HTMLContent_Cost;

	/// <summary>
	/// Second red button, captioned from BTN_SEARCH, with the same borders and click sound as
	/// Btn_Attack.
	/// </summary>
	public ButtonColored ButtonColored;

	/// <summary>
	/// Init runs here so the fields are filled as soon as the canvas is made; a later call to Init
	/// replaces every field with a newly built element.
	/// </summary>
	public Arena()
	{
		Init();
	}

	public void Init()
	{
		// The same 800×480 is written out again as each element's ParentRect rather than read from
		// this Rect, so a size change has to touch every copy.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Arena";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "arena";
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

		OpponentName_Label = new Label(this);
		OpponentName_Label.ElementName = "OpponentName_Label";
		OpponentName_Label.Rect = new Rect(12f, 10f, 30f, 8f);
		OpponentName_Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		OpponentName_Label.Text = string.Empty;
		OpponentName_Label.Color = new Color(1f, 1f, 1f, 1f);
		OpponentName_Label.TextColor = new Color(1f, 1f, 1f, 1f);
		OpponentName_Label.Alignment = TextAnchor.MiddleCenter;
		OpponentName_Label.Rotation = 0f;
		OpponentName_Label.Style = StyleSkinManager.GetStyle("LabelWinBackGround", OpponentName_Label.Style);
		OpponentName_Label.ParentRect = new Rect(0f, 0f, 800f, 480f);
		// Of the fourteen elements, only this label and the two HTMLContent ones are built with
		// HandleClick true.
		OpponentName_Label.HandleClick = true;
		AddElement(OpponentName_Label);

		Btn_Attack = new ButtonColored(this);
		Btn_Attack.ElementName = "Btn_Attack";
		Btn_Attack.Rect = new Rect(17f, 84f, 20f, 10f);
		Btn_Attack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Btn_Attack.Text = string.Empty;
		Btn_Attack.Color = new Color(1f, 0f, 0f, 1f);
		Btn_Attack.LabelStyle = StyleSkinManager.GetStyle("label", Btn_Attack.LabelStyle);
		Btn_Attack.AudioClipName = "ui_click";
		Btn_Attack.EColor = PlayerAttribute.red;
		Btn_Attack.BorderLeft = 50;
		Btn_Attack.BorderRight = 50;
		Btn_Attack.BorderTop = 20;
		Btn_Attack.BorderBottom = 20;
		Btn_Attack.TextColor = new Color(1f, 1f, 1f, 1f);
		Btn_Attack.Alignment = TextAnchor.MiddleCenter;
		Btn_Attack.Rotation = 0f;
		Btn_Attack.LocaleID = ClientTextId.BTN_ATTACK;
		Btn_Attack.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Btn_Attack.HandleClick = false;
		AddElement(Btn_Attack);

		DesignRect_NotOpponent = new DesignRect(this);
		DesignRect_NotOpponent.ElementName = "DesignRect_NotOpponent";
		DesignRect_NotOpponent.Rect = new Rect(4f, 20f, 33.75f, 66.6f);
		DesignRect_NotOpponent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_NotOpponent.HandleClick = false;
		AddElement(DesignRect_NotOpponent);

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new Rect(44.1523f, 9.67261f, 55.6999f, 88.2f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.ShowTitle = true;
		WindowEx.TitleWidth = 70f;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.ButtonPadding = 10f;
		WindowEx.ButtonSize = 10f;
		WindowEx.WinOverButtonsPxl = 10f;
		WindowEx.Rotation = 0f;
		WindowEx.TabStyle = WindowEx.TabSide.Top;
		WindowEx.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		Toolbar = new SlotToolbar(this);
		Toolbar.ElementName = "Toolbar";
		Toolbar.Rect = new Rect(47f, 17f, 12f, 30f);
		Toolbar.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Toolbar.Text = string.Empty;
		Toolbar.Color = new Color(1f, 1f, 1f, 1f);
		Toolbar.Rotation = 0f;
		Toolbar.Style = StyleSkinManager.GetStyle("LabelWinBackGround", Toolbar.Style);
		Toolbar.Value = -1;
		Toolbar.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Toolbar.HandleClick = false;
		AddElement(Toolbar);

		Toolbar_1 = new SlotToolbar(this);
		Toolbar_1.ElementName = "Toolbar_1";
		Toolbar_1.Rect = new Rect(59f, 17f, 37f, 30f);
		Toolbar_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Toolbar_1.Text = string.Empty;
		Toolbar_1.Color = new Color(1f, 1f, 1f, 1f);
		Toolbar_1.Rotation = 0f;
		Toolbar_1.Style = StyleSkinManager.GetStyle("LabelWinBackGround", Toolbar_1.Style);
		Toolbar_1.Value = -1;
		Toolbar_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Toolbar_1.HandleClick = false;
		AddElement(Toolbar_1);

		DesignRect_Tab = new DesignRect(this);
		DesignRect_Tab.ElementName = "DesignRect_Tab";
		DesignRect_Tab.Rect = new Rect(51f, 48f, 40.6f, 28.1f);
		DesignRect_Tab.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect_Tab.HandleClick = false;
		AddElement(DesignRect_Tab);

		HTMLContent = new HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(51f, 48f, 40.6f, 28.1f);
		HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = string.Empty;
		HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
		HTMLContent.HtmlText = string.Empty;
		HTMLContent.Rotation = 0f;
		HTMLContent.ParentRect = new Rect(0f, 0f, 800f, 480f);
		HTMLContent.HandleClick = true;
		AddElement(HTMLContent);

		ProgressBar_Timer = new ProgressBarColored(this);
		ProgressBar_Timer.ElementName = "ProgressBar_Timer";
		ProgressBar_Timer.Rect = new Rect(48f, 78f, 47f, 6f);
		ProgressBar_Timer.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Timer.Text = string.Empty;
		ProgressBar_Timer.Color = new Color(1f, 1f, 1f, 1f);
		ProgressBar_Timer.Value = 0f;
		ProgressBar_Timer.MaxValue = 100f;
		ProgressBar_Timer.WriteValueInPercent = false;
		ProgressBar_Timer.Padding = 0f;
		ProgressBar_Timer.BorderLeft = 5;
		ProgressBar_Timer.BorderRight = 5;
		ProgressBar_Timer.BorderTop = 5;
		ProgressBar_Timer.BorderBottom = 5;
		ProgressBar_Timer.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Timer.LabelStyle);
		ProgressBar_Timer.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Timer.WriteValue = false;
		ProgressBar_Timer.EColor = PlayerAttribute.red;
		ProgressBar_Timer.Rotation = 0f;
		ProgressBar_Timer.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Timer.Style);
		ProgressBar_Timer.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Timer.HandleClick = false;
		AddElement(ProgressBar_Timer);

		HTMLContent_Cost = new HTMLContent(this);
		HTMLContent_Cost.ElementName = "HTMLContent_Cost";
		HTMLContent_Cost.Rect = new Rect(48f, 84f, 22f, 7f);
		HTMLContent_Cost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent_Cost.Text = string.Empty;
		HTMLContent_Cost.Color = new Color(1f, 1f, 1f, 1f);
		HTMLContent_Cost.HtmlText = string.Empty;
		HTMLContent_Cost.Rotation = 0f;
		HTMLContent_Cost.ParentRect = new Rect(0f, 0f, 800f, 480f);
		HTMLContent_Cost.HandleClick = true;
		AddElement(HTMLContent_Cost);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		ButtonColored.Rect = new Rect(72.775f, 90.675f, 16f, 9f);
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
		ButtonColored.LocaleID = ClientTextId.BTN_SEARCH;
		ButtonColored.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

	}
}
