/*
 * Builds the hero comparison dialog on an 800 by 480 design canvas: a background with the
 * "hero_compare" texture, a tab-less WindowEx frame, an HTML area at the top and two mirrored
 * columns, left and right, each with a hero animation, a name label, an info label and Details and
 * Keep buttons, plus a Back button between them. Every element is created, styled and added in
 * Init, which the constructor runs, so all public fields are ready once the object exists. Texts
 * start empty or are set by locale id.
 */
using IxtaFen;
using UnityEngine;

public class HeroCompareDialog : IxtaFen.Canvas
{
	/// <summary>
	/// Background over the whole canvas, 0 to 100 on both axes.
	/// </summary>
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	/// <summary>
	/// Frame around the dialog content; it has no tabs.
	/// </summary>
	public WindowEx WindowEx;

	/// <summary>
	/// Top strip for HTML text, which starts empty.
	/// </summary>
	public HTMLContent HTMLContent;

	/// <summary>
	/// Left and right hero animations, mirrored about the middle: both are 40 wide, the left
	/// centred at 8 + 20 = 28 and the right at 52 + 20 = 72, and 28 + 72 = 100.
	/// </summary>
	public AnimationsGUI AnimationsGUI_L;

	public AnimationsGUI AnimationsGUI_R;

	/// <summary>
	/// Name and info labels sit under the animations, which end at 25 + 45 = 70: names from 70 to
	/// 76, info from 76 to 82.
	/// </summary>
	public Label Label_HeroNameL;

	public Label Label_HeroNameR;

	public Label Label_HeroInfL;

	public Label Label_HeroInfR;

	/// <summary>
	/// Details and Keep buttons for each side; the right-hand ones are the left-hand ones shifted
	/// by 44 (10 to 54, 29 to 73).
	/// </summary>
	public ButtonColored ButtonColored_LDetails;

	public ButtonColored ButtonColored_LKeep;

	public ButtonColored ButtonColored_RDetails;

	public ButtonColored ButtonColored_RKeep;

	/// <summary>
	/// Back button centred across the dialog: 42 + 16 / 2 = 50.
	/// </summary>
	public ButtonColored ButtonColored_Back;

	public HeroCompareDialog()
	{
		Init();
	}

	/// <summary>
	/// Each element's fields are set and then it is added with AddElement, in the order background,
	/// frame, HTML area, animations, labels, buttons.
	/// </summary>
	public void Init()
	{
		// The canvas and every element's ParentRect use the same 800 by 480 design size.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "HeroCompare";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		// Relative layout, like every element here, so rects are read against the 800 by 480
		// ParentRect.
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "hero_compare";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// The frame spans 5 to 95 across and 3 to 97 down; every other element's rect lies inside
		// it.
		WindowEx.Rect = new Rect(5f, 3f, 90f, 94f);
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
		// TabSide.None leaves the frame without tab buttons, unlike the guild window that uses the
		// same styles.
		WindowEx.TabStyle = WindowEx.TabSide.None;
		WindowEx.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		// Spans 10 to 90 across and 12 to 26 down.
		HTMLContent = new HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(10f, 12f, 80f, 14f);
		HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = string.Empty;
		HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
		HTMLContent.HtmlText = string.Empty;
		HTMLContent.Rotation = 0f;
		HTMLContent.ParentRect = new Rect(0f, 0f, 800f, 480f);
		// The HTML area and the four labels take clicks; the background, frame, animations and
		// buttons are added with HandleClick false.
		HTMLContent.HandleClick = true;
		AddElement(HTMLContent);

		// Left animation: 8 to 48 across, 25 to 70 down.
		AnimationsGUI_L = new AnimationsGUI(this);
		AnimationsGUI_L.ElementName = "AnimationsGUI_L";
		AnimationsGUI_L.Rect = new Rect(8f, 25f, 40f, 45f);
		AnimationsGUI_L.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI_L.Text = "AnimationsGUI";
		AnimationsGUI_L.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI_L.Rotation = 0f;
		// Both animations use the skin's "box" style.
		AnimationsGUI_L.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_L.Style);
		AnimationsGUI_L.ParentRect = new Rect(0f, 0f, 800f, 480f);
		AnimationsGUI_L.HandleClick = false;
		AddElement(AnimationsGUI_L);

		// Right animation: 52 to 92 across, the left one shifted by 44.
		AnimationsGUI_R = new AnimationsGUI(this);
		AnimationsGUI_R.ElementName = "AnimationsGUI_R";
		AnimationsGUI_R.Rect = new Rect(52f, 25f, 40f, 45f);
		AnimationsGUI_R.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI_R.Text = "AnimationsGUI";
		AnimationsGUI_R.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI_R.Rotation = 0f;
		AnimationsGUI_R.Style = StyleSkinManager.GetStyle("box", AnimationsGUI_R.Style);
		AnimationsGUI_R.ParentRect = new Rect(0f, 0f, 800f, 480f);
		AnimationsGUI_R.HandleClick = false;
		AddElement(AnimationsGUI_R);

		// Left name label, 36 wide from 10 to 46, centred at 28 under the left animation.
		Label_HeroNameL = new Label(this);
		Label_HeroNameL.ElementName = "Label_HeroNameL";
		Label_HeroNameL.Rect = new Rect(10f, 70f, 36f, 6f);
		Label_HeroNameL.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HeroNameL.Text = string.Empty;
		Label_HeroNameL.Color = new Color(1f, 1f, 1f, 1f);
		// Every label has white text (1, 1, 1, 1), centred, with the skin's "label" style.
		Label_HeroNameL.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_HeroNameL.Alignment = TextAnchor.MiddleCenter;
		Label_HeroNameL.Rotation = 0f;
		Label_HeroNameL.Style = StyleSkinManager.GetStyle("label", Label_HeroNameL.Style);
		Label_HeroNameL.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_HeroNameL.HandleClick = true;
		AddElement(Label_HeroNameL);

		// Right name label, the left one shifted by 44.
		Label_HeroNameR = new Label(this);
		Label_HeroNameR.ElementName = "Label_HeroNameR";
		Label_HeroNameR.Rect = new Rect(54f, 70f, 36f, 6f);
		Label_HeroNameR.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HeroNameR.Text = string.Empty;
		Label_HeroNameR.Color = new Color(1f, 1f, 1f, 1f);
		Label_HeroNameR.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_HeroNameR.Alignment = TextAnchor.MiddleCenter;
		Label_HeroNameR.Rotation = 0f;
		Label_HeroNameR.Style = StyleSkinManager.GetStyle("label", Label_HeroNameR.Style);
		Label_HeroNameR.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_HeroNameR.HandleClick = true;
		AddElement(Label_HeroNameR);

		// Left info label, one row of 6 below the name.
		Label_HeroInfL = new Label(this);
		Label_HeroInfL.ElementName = "Label_HeroInfL";
		Label_HeroInfL.Rect = new Rect(10f, 76f, 36f, 6f);
		Label_HeroInfL.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HeroInfL.Text = string.Empty;
		Label_HeroInfL.Color = new Color(1f, 1f, 1f, 1f);
		Label_HeroInfL.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_HeroInfL.Alignment = TextAnchor.MiddleCenter;
		Label_HeroInfL.Rotation = 0f;
		Label_HeroInfL.Style = StyleSkinManager.GetStyle("label", Label_HeroInfL.Style);
		Label_HeroInfL.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_HeroInfL.HandleClick = true;
		AddElement(Label_HeroInfL);

		// Right info label, mirrored at 54.
		Label_HeroInfR = new Label(this);
		Label_HeroInfR.ElementName = "Label_HeroInfR";
		Label_HeroInfR.Rect = new Rect(54f, 76f, 36f, 6f);
		Label_HeroInfR.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HeroInfR.Text = string.Empty;
		Label_HeroInfR.Color = new Color(1f, 1f, 1f, 1f);
		Label_HeroInfR.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_HeroInfR.Alignment = TextAnchor.MiddleCenter;
		Label_HeroInfR.Rotation = 0f;
		Label_HeroInfR.Style = StyleSkinManager.GetStyle("label", Label_HeroInfR.Style);
		Label_HeroInfR.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_HeroInfR.HandleClick = true;
		AddElement(Label_HeroInfR);

		// Each coloured button gets a red Color and PlayerAttribute.red as EColor, the "label"
		// style for its text, the ui_click sound and border widths of 50 left and right and 20 top
		// and bottom.
		ButtonColored_LDetails = new ButtonColored(this);
		ButtonColored_LDetails.ElementName = "ButtonColored_LDetails";
		// Left Details button, 17 wide and 9 tall: 10 to 27 across and 84 to 93 down, the bottom
		// row shared by all five buttons.
		ButtonColored_LDetails.Rect = new Rect(10f, 84f, 17f, 9f);
		ButtonColored_LDetails.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_LDetails.Text = string.Empty;
		ButtonColored_LDetails.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_LDetails.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_LDetails.LabelStyle);
		ButtonColored_LDetails.AudioClipName = "ui_click";
		ButtonColored_LDetails.EColor = PlayerAttribute.red;
		ButtonColored_LDetails.BorderLeft = 50;
		ButtonColored_LDetails.BorderRight = 50;
		ButtonColored_LDetails.BorderTop = 20;
		ButtonColored_LDetails.BorderBottom = 20;
		ButtonColored_LDetails.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_LDetails.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_LDetails.Rotation = 0f;
		ButtonColored_LDetails.LocaleID = ClientTextId.BTN_DETAILS;
		ButtonColored_LDetails.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_LDetails.HandleClick = false;
		AddElement(ButtonColored_LDetails);

		// Left Keep button, 17 wide from 29 to 46, two units right of Details, which ends at 27.
		ButtonColored_LKeep = new ButtonColored(this);
		ButtonColored_LKeep.ElementName = "ButtonColored_LKeep";
		ButtonColored_LKeep.Rect = new Rect(29f, 84f, 17f, 9f);
		ButtonColored_LKeep.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_LKeep.Text = string.Empty;
		ButtonColored_LKeep.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_LKeep.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_LKeep.LabelStyle);
		ButtonColored_LKeep.AudioClipName = "ui_click";
		ButtonColored_LKeep.EColor = PlayerAttribute.red;
		ButtonColored_LKeep.BorderLeft = 50;
		ButtonColored_LKeep.BorderRight = 50;
		ButtonColored_LKeep.BorderTop = 20;
		ButtonColored_LKeep.BorderBottom = 20;
		ButtonColored_LKeep.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_LKeep.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_LKeep.Rotation = 0f;
		ButtonColored_LKeep.LocaleID = ClientTextId.LBL_KEEP;
		ButtonColored_LKeep.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_LKeep.HandleClick = false;
		AddElement(ButtonColored_LKeep);

		// Right Details button, starting at 54 like the right labels.
		ButtonColored_RDetails = new ButtonColored(this);
		ButtonColored_RDetails.ElementName = "ButtonColored_RDetails";
		ButtonColored_RDetails.Rect = new Rect(54f, 84f, 17f, 9f);
		ButtonColored_RDetails.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_RDetails.Text = string.Empty;
		ButtonColored_RDetails.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_RDetails.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_RDetails.LabelStyle);
		ButtonColored_RDetails.AudioClipName = "ui_click";
		ButtonColored_RDetails.EColor = PlayerAttribute.red;
		ButtonColored_RDetails.BorderLeft = 50;
		ButtonColored_RDetails.BorderRight = 50;
		ButtonColored_RDetails.BorderTop = 20;
		ButtonColored_RDetails.BorderBottom = 20;
		ButtonColored_RDetails.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_RDetails.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_RDetails.Rotation = 0f;
		ButtonColored_RDetails.LocaleID = ClientTextId.BTN_DETAILS;
		ButtonColored_RDetails.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_RDetails.HandleClick = false;
		AddElement(ButtonColored_RDetails);

		// Right Keep button, from 73 to 90, so the right button pair ends where the right labels
		// end.
		ButtonColored_RKeep = new ButtonColored(this);
		ButtonColored_RKeep.ElementName = "ButtonColored_RKeep";
		ButtonColored_RKeep.Rect = new Rect(73f, 84f, 17f, 9f);
		ButtonColored_RKeep.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_RKeep.Text = string.Empty;
		ButtonColored_RKeep.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_RKeep.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_RKeep.LabelStyle);
		ButtonColored_RKeep.AudioClipName = "ui_click";
		ButtonColored_RKeep.EColor = PlayerAttribute.red;
		ButtonColored_RKeep.BorderLeft = 50;
		ButtonColored_RKeep.BorderRight = 50;
		ButtonColored_RKeep.BorderTop = 20;
		ButtonColored_RKeep.BorderBottom = 20;
		ButtonColored_RKeep.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_RKeep.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_RKeep.Rotation = 0f;
		ButtonColored_RKeep.LocaleID = ClientTextId.LBL_KEEP;
		ButtonColored_RKeep.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_RKeep.HandleClick = false;
		AddElement(ButtonColored_RKeep);

		// Back button, 16 wide from 42 to 58, with the BTN_BACK locale id.
		ButtonColored_Back = new ButtonColored(this);
		ButtonColored_Back.ElementName = "ButtonColored_Back";
		ButtonColored_Back.Rect = new Rect(42f, 84f, 16f, 9f);
		ButtonColored_Back.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_Back.Text = string.Empty;
		ButtonColored_Back.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_Back.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_Back.LabelStyle);
		ButtonColored_Back.AudioClipName = "ui_click";
		ButtonColored_Back.EColor = PlayerAttribute.red;
		ButtonColored_Back.BorderLeft = 50;
		ButtonColored_Back.BorderRight = 50;
		ButtonColored_Back.BorderTop = 20;
		ButtonColored_Back.BorderBottom = 20;
		ButtonColored_Back.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_Back.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_Back.Rotation = 0f;
		ButtonColored_Back.LocaleID = ClientTextId.BTN_BACK;
		ButtonColored_Back.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_Back.HandleClick = false;
		AddElement(ButtonColored_Back);

	}
}
