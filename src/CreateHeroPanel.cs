/*
 * Lays out the hero creation form on an 800 by 480 canvas: an animated background, a window on the
 * right, an animation area on the left with two arrow buttons, a name field, gender and race
 * toggles, five stat bars with their labels, and two colored buttons at the bottom. The
 * constructor calls Init, which creates each element, sets its rectangle, style and starting
 * values, and adds it to the canvas. The public fields hand these elements to other code. No
 * behavior is wired here: no click events are set, every toggle starts off and every bar starts
 * empty.
 */
using IxtaFen;
using UnityEngine;

public class CreateHeroPanel : IxtaFen.Canvas
{
	/// <summary>
	/// Every field is assigned only in Init, which the constructor runs, so a constructed panel has
	/// all of them; another call to Init creates and adds a fresh element for each one and points
	/// the field at the new element.
	/// </summary>
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public WindowEx WindowEx;

	public AnimationsGUI AnimationsGUI;

	public DrawTexture DrawTexture_Test;

	public Label Label_2;

	/// <summary>
	/// The hero name input; Init caps it at 16 characters and leaves it as a plain field, not a
	/// password field, with an empty value.
	/// </summary>
	public TextField TextField;

	public Label Label_3;

	/// <summary>
	/// The gender choice: both toggles start off, and nothing in this class switches one off when
	/// the other is switched on.
	/// </summary>
	public ToggleButton ToggleButtonMale;

	public ToggleButton ToggleButtonFemale;

	public Label Label_4;

	/// <summary>
	/// The race choice: three toggles, all off at the start, and no exclusivity between them is set
	/// up here.
	/// </summary>
	public ToggleButton ToggleButton_Human;

	public ToggleButton ToggleButton_Elf;

	public ToggleButton ToggleButton_Orc;

	public Label Label_AttackN;

	/// <summary>
	/// All five stat bars run from 0 to 100, start at 0 and share one red color setting; each one
	/// sits to the right of the label named after it.
	/// </summary>
	public ProgressBarColored ProgressBar_Attack;

	public Label Label_DefenceN;

	public ProgressBarColored ProgressBar_Defence;

	public Label Label_AgilityN;

	public ProgressBarColored ProgressBar_Agility;

	public Label Label_HealthN;

	public ProgressBarColored ProgressBar_Health;

	public Label Label_LuckN;

	public ProgressBarColored ProgressBar_Luck;

	/// <summary>
	/// Arrow buttons at the sides of the animation area: ButtonTexture shows the left arrow texture
	/// and ButtonTexture_1 the right one.
	/// </summary>
	public ButtonTexture ButtonTexture;

	public ButtonTexture ButtonTexture_1;

	/// <summary>
	/// The bottom buttons: ButtonColored carries the BTN_NEXT locale id and ButtonColored_1 carries
	/// BTN_RANDOM; this class attaches no click handler to either.
	/// </summary>
	public ButtonColored ButtonColored;

	public ButtonColored ButtonColored_1;

	public CreateHeroPanel()
	{
		Init();
	}

	public void Init()
	{
		// The panel's own rectangle is 800 by 480, the same rectangle passed as ParentRect to
		// every element below, and the element Rects all use one shared unit in which the full
		// background spans 0 to 100 on both axes.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "CreateHero";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		// Unity's ScaleToFit mode keeps the craft_hero texture's aspect ratio as it scales it into
		// the area, so the texture may leave empty bands rather than be cropped.
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "craft_hero";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		// HandleClick is false here and on every other element, buttons included, except the eight
		// labels, which are the only elements set to true.
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		// A bare rectangle of 9.09091 by 8.57143 units in the top-left corner; it gets no text,
		// color or style, yet it is added like the visible elements.
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// The window runs from x 44.1523 to 99.8522 and from y 9.67261 to 97.87261 (position plus
		// size), so the form rows, which span x 48 to 94 and y 20 to 81.5, lie inside it.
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
		WindowEx.TabStyle = WindowEx.TabSide.None;
		WindowEx.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		AnimationsGUI = new AnimationsGUI(this);
		AnimationsGUI.ElementName = "AnimationsGUI";
		// The animation area fills the left part, x 0 to 44 over the full height, and ends just
		// before the window begins at 44.1523; both arrow buttons fall inside it.
		AnimationsGUI.Rect = new Rect(0f, 0f, 44f, 100f);
		AnimationsGUI.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI.Text = "AnimationsGUI";
		AnimationsGUI.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI.Rotation = 0f;
		AnimationsGUI.Style = StyleSkinManager.GetStyle("box", AnimationsGUI.Style);
		AnimationsGUI.ParentRect = new Rect(0f, 0f, 800f, 480f);
		AnimationsGUI.HandleClick = false;
		AddElement(AnimationsGUI);

		DrawTexture_Test = new DrawTexture(this);
		DrawTexture_Test.ElementName = "DrawTexture_Test";
		// A 46 by 1 strip from x 48 to 94 and y 20 to 21, lying on the top edge of the name row;
		// Init gives it no texture.
		DrawTexture_Test.Rect = new Rect(48f, 20f, 46f, 1f);
		DrawTexture_Test.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture_Test.Text = "DrawTexture_Test";
		DrawTexture_Test.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture_Test.Rotation = 0f;
		DrawTexture_Test.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTexture_Test.HandleClick = false;
		AddElement(DrawTexture_Test);

		Label_2 = new Label(this);
		Label_2.ElementName = "Label_2";
		// This is the caption column of the form: the labels span x 48 to 62 (48 + 14), and every
		// control column begins at 62. The label's text starts empty.
		Label_2.Rect = new Rect(48f, 20f, 14f, 7f);
		Label_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_2.Text = string.Empty;
		Label_2.Color = new Color(1f, 1f, 1f, 1f);
		Label_2.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_2.Alignment = TextAnchor.MiddleCenter;
		Label_2.Rotation = 0f;
		Label_2.Style = StyleSkinManager.GetStyle("label", Label_2.Style);
		Label_2.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_2.HandleClick = true;
		AddElement(Label_2);

		TextField = new TextField(this);
		TextField.ElementName = "TextField";
		// The name field spans x 62 to 94. The three upper rows start at y 20, 29 and 38, each 7
		// tall, which leaves a gap of 2 between rows.
		TextField.Rect = new Rect(62f, 20f, 32f, 7f);
		TextField.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		TextField.Text = "TextField";
		TextField.Color = new Color(1f, 1f, 1f, 1f);
		TextField.Value = string.Empty;
		TextField.MaxLength = 16;
		TextField.IsPasswordField = false;
		TextField.Rotation = 0f;
		TextField.Style = StyleSkinManager.GetStyle("TextFieldHero", TextField.Style);
		TextField.ParentRect = new Rect(0f, 0f, 800f, 480f);
		TextField.HandleClick = false;
		AddElement(TextField);

		Label_3 = new Label(this);
		Label_3.ElementName = "Label_3";
		// Second row, at y 29: the gender caption.
		Label_3.Rect = new Rect(48f, 29f, 14f, 7f);
		Label_3.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_3.Text = string.Empty;
		Label_3.Color = new Color(1f, 1f, 1f, 1f);
		Label_3.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_3.Alignment = TextAnchor.MiddleCenter;
		Label_3.Rotation = 0f;
		Label_3.Style = StyleSkinManager.GetStyle("label", Label_3.Style);
		Label_3.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_3.HandleClick = true;
		AddElement(Label_3);

		ToggleButtonMale = new ToggleButton(this);
		ToggleButtonMale.ElementName = "ToggleButtonMale";
		// Male spans 62 to 77 and Female spans 79 to 94: two toggles 15 wide with a gap of 2,
		// ending on the same right edge, 94, as the name field. Text is left empty and a LocaleID
		// is set instead.
		ToggleButtonMale.Rect = new Rect(62f, 29f, 15f, 7f);
		ToggleButtonMale.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButtonMale.Text = string.Empty;
		ToggleButtonMale.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButtonMale.Value = false;
		ToggleButtonMale.Style = StyleSkinManager.GetStyle("toggle", ToggleButtonMale.Style);
		ToggleButtonMale.LocaleID = ClientTextId.LBL_MALE;
		ToggleButtonMale.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButtonMale.HandleClick = false;
		AddElement(ToggleButtonMale);

		ToggleButtonFemale = new ToggleButton(this);
		ToggleButtonFemale.ElementName = "ToggleButtonFemale";
		ToggleButtonFemale.Rect = new Rect(79f, 29f, 15f, 7f);
		ToggleButtonFemale.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButtonFemale.Text = string.Empty;
		ToggleButtonFemale.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButtonFemale.Value = false;
		ToggleButtonFemale.Style = StyleSkinManager.GetStyle("toggle", ToggleButtonFemale.Style);
		ToggleButtonFemale.LocaleID = ClientTextId.LBL_FEMALE;
		ToggleButtonFemale.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButtonFemale.HandleClick = false;
		AddElement(ToggleButtonFemale);

		Label_4 = new Label(this);
		Label_4.ElementName = "Label_4";
		// Third row, at y 38: the race caption.
		Label_4.Rect = new Rect(48f, 38f, 14f, 7f);
		Label_4.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_4.Text = string.Empty;
		Label_4.Color = new Color(1f, 1f, 1f, 1f);
		Label_4.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_4.Alignment = TextAnchor.MiddleCenter;
		Label_4.Rotation = 0f;
		Label_4.Style = StyleSkinManager.GetStyle("label", Label_4.Style);
		Label_4.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_4.HandleClick = true;
		AddElement(Label_4);

		ToggleButton_Human = new ToggleButton(this);
		ToggleButton_Human.ElementName = "ToggleButton_Human";
		// The race toggles are 10 wide at x 62, 73 and 84, so they cover 62 to 72, 73 to 83 and 84
		// to 94, with gaps of 1, and again end at 94.
		ToggleButton_Human.Rect = new Rect(62f, 38f, 10f, 7f);
		ToggleButton_Human.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButton_Human.Text = string.Empty;
		ToggleButton_Human.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButton_Human.Value = false;
		ToggleButton_Human.Style = StyleSkinManager.GetStyle("toggle", ToggleButton_Human.Style);
		ToggleButton_Human.LocaleID = ClientTextId.LBL_HUMAN;
		ToggleButton_Human.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButton_Human.HandleClick = false;
		AddElement(ToggleButton_Human);

		ToggleButton_Elf = new ToggleButton(this);
		ToggleButton_Elf.ElementName = "ToggleButton_Elf";
		ToggleButton_Elf.Rect = new Rect(73f, 38f, 10f, 7f);
		ToggleButton_Elf.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButton_Elf.Text = string.Empty;
		ToggleButton_Elf.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButton_Elf.Value = false;
		ToggleButton_Elf.Style = StyleSkinManager.GetStyle("toggle", ToggleButton_Elf.Style);
		ToggleButton_Elf.LocaleID = ClientTextId.LBL_ELF;
		ToggleButton_Elf.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButton_Elf.HandleClick = false;
		AddElement(ToggleButton_Elf);

		ToggleButton_Orc = new ToggleButton(this);
		ToggleButton_Orc.ElementName = "ToggleButton_Orc";
		ToggleButton_Orc.Rect = new Rect(84f, 38f, 10f, 7f);
		ToggleButton_Orc.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButton_Orc.Text = string.Empty;
		ToggleButton_Orc.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButton_Orc.Value = false;
		ToggleButton_Orc.Style = StyleSkinManager.GetStyle("toggle", ToggleButton_Orc.Style);
		ToggleButton_Orc.LocaleID = ClientTextId.LBL_ORC;
		ToggleButton_Orc.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButton_Orc.HandleClick = false;
		AddElement(ToggleButton_Orc);

		Label_AttackN = new Label(this);
		Label_AttackN.ElementName = "Label_AttackN";
		// The stat rows start at y 48, 55, 62, 69 and 76, a step of 7 with a height of 5.5, so 1.5
		// separates the rows and the last one ends at 81.5. Stat labels are 12 wide (48 to 60) and
		// leave 2 before the bar.
		Label_AttackN.Rect = new Rect(48f, 48f, 12f, 5.5f);
		Label_AttackN.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_AttackN.Text = string.Empty;
		Label_AttackN.Color = new Color(1f, 1f, 1f, 1f);
		Label_AttackN.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_AttackN.Alignment = TextAnchor.MiddleCenter;
		Label_AttackN.Rotation = 0f;
		Label_AttackN.Style = StyleSkinManager.GetStyle("label", Label_AttackN.Style);
		Label_AttackN.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_AttackN.HandleClick = true;
		AddElement(Label_AttackN);

		ProgressBar_Attack = new ProgressBarColored(this);
		ProgressBar_Attack.ElementName = "ProgressBar_Attack";
		// Each bar spans x 62 to 92 (62 + 30), two units short of the 94 edge used by the rows
		// above.
		ProgressBar_Attack.Rect = new Rect(62f, 48f, 30f, 5.5f);
		ProgressBar_Attack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Attack.Color = new Color(1f, 1f, 1f, 1f);
		// A Value of 0 against a MaxValue of 100 leaves the bar empty until other code sets it;
		// WriteValue and WriteValueInPercent are both off.
		ProgressBar_Attack.Value = 0f;
		ProgressBar_Attack.MaxValue = 100f;
		ProgressBar_Attack.WriteValueInPercent = false;
		ProgressBar_Attack.Padding = 0f;
		// A border of 5 units on each side and no padding; these values and the red EColor repeat
		// unchanged for the other four bars.
		ProgressBar_Attack.BorderLeft = 5;
		ProgressBar_Attack.BorderRight = 5;
		ProgressBar_Attack.BorderTop = 5;
		ProgressBar_Attack.BorderBottom = 5;
		ProgressBar_Attack.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Attack.LabelStyle);
		ProgressBar_Attack.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Attack.WriteValue = false;
		ProgressBar_Attack.EColor = PlayerAttribute.red;
		ProgressBar_Attack.Rotation = 0f;
		ProgressBar_Attack.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Attack.Style);
		ProgressBar_Attack.Text = string.Empty;
		ProgressBar_Attack.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Attack.HandleClick = false;
		AddElement(ProgressBar_Attack);

		Label_DefenceN = new Label(this);
		Label_DefenceN.ElementName = "Label_DefenceN";
		// The defence row, one step of 7 below attack at y 55; its bar below uses the same
		// settings.
		Label_DefenceN.Rect = new Rect(48f, 55f, 12f, 5.5f);
		Label_DefenceN.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_DefenceN.Text = string.Empty;
		Label_DefenceN.Color = new Color(1f, 1f, 1f, 1f);
		Label_DefenceN.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_DefenceN.Alignment = TextAnchor.MiddleCenter;
		Label_DefenceN.Rotation = 0f;
		Label_DefenceN.Style = StyleSkinManager.GetStyle("label", Label_DefenceN.Style);
		Label_DefenceN.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_DefenceN.HandleClick = true;
		AddElement(Label_DefenceN);

		ProgressBar_Defence = new ProgressBarColored(this);
		ProgressBar_Defence.ElementName = "ProgressBar_Defence";
		ProgressBar_Defence.Rect = new Rect(62f, 55f, 30f, 5.5f);
		ProgressBar_Defence.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Defence.Color = new Color(1f, 1f, 1f, 1f);
		ProgressBar_Defence.Value = 0f;
		ProgressBar_Defence.MaxValue = 100f;
		ProgressBar_Defence.WriteValueInPercent = false;
		ProgressBar_Defence.Padding = 0f;
		ProgressBar_Defence.BorderLeft = 5;
		ProgressBar_Defence.BorderRight = 5;
		ProgressBar_Defence.BorderTop = 5;
		ProgressBar_Defence.BorderBottom = 5;
		ProgressBar_Defence.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Defence.LabelStyle);
		ProgressBar_Defence.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Defence.WriteValue = false;
		ProgressBar_Defence.EColor = PlayerAttribute.red;
		ProgressBar_Defence.Rotation = 0f;
		ProgressBar_Defence.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Defence.Style);
		ProgressBar_Defence.Text = string.Empty;
		ProgressBar_Defence.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Defence.HandleClick = false;
		AddElement(ProgressBar_Defence);

		Label_AgilityN = new Label(this);
		Label_AgilityN.ElementName = "Label_AgilityN";
		// The agility row, at y 62.
		Label_AgilityN.Rect = new Rect(48f, 62f, 12f, 5.5f);
		Label_AgilityN.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_AgilityN.Text = string.Empty;
		Label_AgilityN.Color = new Color(1f, 1f, 1f, 1f);
		Label_AgilityN.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_AgilityN.Alignment = TextAnchor.MiddleCenter;
		Label_AgilityN.Rotation = 0f;
		Label_AgilityN.Style = StyleSkinManager.GetStyle("label", Label_AgilityN.Style);
		Label_AgilityN.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_AgilityN.HandleClick = true;
		AddElement(Label_AgilityN);

		ProgressBar_Agility = new ProgressBarColored(this);
		ProgressBar_Agility.ElementName = "ProgressBar_Agility";
		ProgressBar_Agility.Rect = new Rect(62f, 62f, 30f, 5.5f);
		ProgressBar_Agility.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Agility.Color = new Color(1f, 1f, 1f, 1f);
		ProgressBar_Agility.Value = 0f;
		ProgressBar_Agility.MaxValue = 100f;
		ProgressBar_Agility.WriteValueInPercent = false;
		ProgressBar_Agility.Padding = 0f;
		ProgressBar_Agility.BorderLeft = 5;
		ProgressBar_Agility.BorderRight = 5;
		ProgressBar_Agility.BorderTop = 5;
		ProgressBar_Agility.BorderBottom = 5;
		ProgressBar_Agility.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Agility.LabelStyle);
		ProgressBar_Agility.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Agility.WriteValue = false;
		ProgressBar_Agility.EColor = PlayerAttribute.red;
		ProgressBar_Agility.Rotation = 0f;
		ProgressBar_Agility.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Agility.Style);
		ProgressBar_Agility.Text = string.Empty;
		ProgressBar_Agility.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Agility.HandleClick = false;
		AddElement(ProgressBar_Agility);

		Label_HealthN = new Label(this);
		Label_HealthN.ElementName = "Label_HealthN";
		// The health row, at y 69.
		Label_HealthN.Rect = new Rect(48f, 69f, 12f, 5.5f);
		Label_HealthN.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_HealthN.Text = string.Empty;
		Label_HealthN.Color = new Color(1f, 1f, 1f, 1f);
		Label_HealthN.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_HealthN.Alignment = TextAnchor.MiddleCenter;
		Label_HealthN.Rotation = 0f;
		Label_HealthN.Style = StyleSkinManager.GetStyle("label", Label_HealthN.Style);
		Label_HealthN.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_HealthN.HandleClick = true;
		AddElement(Label_HealthN);

		ProgressBar_Health = new ProgressBarColored(this);
		ProgressBar_Health.ElementName = "ProgressBar_Health";
		ProgressBar_Health.Rect = new Rect(62f, 69f, 30f, 5.5f);
		ProgressBar_Health.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Health.Color = new Color(1f, 1f, 1f, 1f);
		ProgressBar_Health.Value = 0f;
		ProgressBar_Health.MaxValue = 100f;
		ProgressBar_Health.WriteValueInPercent = false;
		ProgressBar_Health.Padding = 0f;
		ProgressBar_Health.BorderLeft = 5;
		ProgressBar_Health.BorderRight = 5;
		ProgressBar_Health.BorderTop = 5;
		ProgressBar_Health.BorderBottom = 5;
		ProgressBar_Health.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Health.LabelStyle);
		ProgressBar_Health.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Health.WriteValue = false;
		ProgressBar_Health.EColor = PlayerAttribute.red;
		ProgressBar_Health.Rotation = 0f;
		ProgressBar_Health.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Health.Style);
		ProgressBar_Health.Text = string.Empty;
		ProgressBar_Health.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Health.HandleClick = false;
		AddElement(ProgressBar_Health);

		Label_LuckN = new Label(this);
		Label_LuckN.ElementName = "Label_LuckN";
		// Luck, the last stat row, at y 76, ending at 81.5.
		Label_LuckN.Rect = new Rect(48f, 76f, 12f, 5.5f);
		Label_LuckN.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label_LuckN.Text = string.Empty;
		Label_LuckN.Color = new Color(1f, 1f, 1f, 1f);
		Label_LuckN.TextColor = new Color(1f, 1f, 1f, 1f);
		Label_LuckN.Alignment = TextAnchor.MiddleCenter;
		Label_LuckN.Rotation = 0f;
		Label_LuckN.Style = StyleSkinManager.GetStyle("label", Label_LuckN.Style);
		Label_LuckN.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Label_LuckN.HandleClick = true;
		AddElement(Label_LuckN);

		ProgressBar_Luck = new ProgressBarColored(this);
		ProgressBar_Luck.ElementName = "ProgressBar_Luck";
		ProgressBar_Luck.Rect = new Rect(62f, 76f, 30f, 5.5f);
		ProgressBar_Luck.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ProgressBar_Luck.Color = new Color(1f, 1f, 1f, 1f);
		ProgressBar_Luck.Value = 0f;
		ProgressBar_Luck.MaxValue = 100f;
		ProgressBar_Luck.WriteValueInPercent = false;
		ProgressBar_Luck.Padding = 0f;
		ProgressBar_Luck.BorderLeft = 5;
		ProgressBar_Luck.BorderRight = 5;
		ProgressBar_Luck.BorderTop = 5;
		ProgressBar_Luck.BorderBottom = 5;
		ProgressBar_Luck.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBar_Luck.LabelStyle);
		ProgressBar_Luck.PaddingStyle = ElementBase.EPaddingStyle.Both;
		ProgressBar_Luck.WriteValue = false;
		ProgressBar_Luck.EColor = PlayerAttribute.red;
		ProgressBar_Luck.Rotation = 0f;
		ProgressBar_Luck.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBar_Luck.Style);
		ProgressBar_Luck.Text = string.Empty;
		ProgressBar_Luck.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ProgressBar_Luck.HandleClick = false;
		AddElement(ProgressBar_Luck);

		ButtonTexture = new ButtonTexture(this);
		ButtonTexture.ElementName = "ButtonTexture";
		// The left arrow covers x 2 to 8 and y 45 to 55, centred on the vertical middle (50) and
		// inside the animation area's 0 to 44.
		ButtonTexture.Rect = new Rect(2f, 45f, 6f, 10f);
		ButtonTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonTexture.Text = string.Empty;
		ButtonTexture.Color = new Color(1f, 1f, 1f, 1f);
		ButtonTexture.AudioClipName = "ui_click";
		ButtonTexture.Rotation = 0f;
		// The texture is loaded right here instead of through a callback; the cast throws
		// InvalidCastException if the loaded object is not a Texture2D, and a null result leaves
		// Texture null.
		ButtonTexture.Texture = (Texture2D)ResourceCache.Load("arrow_tab_l");
		ButtonTexture.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonTexture.HandleClick = false;
		AddElement(ButtonTexture);

		ButtonTexture_1 = new ButtonTexture(this);
		ButtonTexture_1.ElementName = "ButtonTexture_1";
		// The right arrow covers x 36 to 42 in the same height band, ending 2 units inside the
		// animation area's right edge at 44.
		ButtonTexture_1.Rect = new Rect(36f, 45f, 6f, 10f);
		ButtonTexture_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonTexture_1.Text = string.Empty;
		ButtonTexture_1.Color = new Color(1f, 1f, 1f, 1f);
		ButtonTexture_1.AudioClipName = "ui_click";
		ButtonTexture_1.Rotation = 0f;
		// Loaded and cast the same way as the left arrow's texture.
		ButtonTexture_1.Texture = (Texture2D)ResourceCache.Load("arrow_tab_r");
		ButtonTexture_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonTexture_1.HandleClick = false;
		AddElement(ButtonTexture_1);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		// The Next button covers x 55 to 71 and y 90.5833 to 99.5833, at the bottom of the panel.
		ButtonColored.Rect = new Rect(55f, 90.5833f, 16f, 9f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = string.Empty;
		// Color (1, 0, 0, 1) is opaque red in Unity's RGBA order, set alongside the red EColor.
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		ButtonColored.EColor = PlayerAttribute.red;
		// Borders of 50 on the left and right and 20 on the top and bottom, the same on both
		// bottom buttons.
		ButtonColored.BorderLeft = 50;
		ButtonColored.BorderRight = 50;
		ButtonColored.BorderTop = 20;
		ButtonColored.BorderBottom = 20;
		ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.Rotation = 0f;
		ButtonColored.LocaleID = ClientTextId.BTN_NEXT;
		ButtonColored.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

		ButtonColored_1 = new ButtonColored(this);
		ButtonColored_1.ElementName = "ButtonColored_1";
		// The second bottom button covers x 72.775 to 88.775, so it starts 1.775 units to the
		// right of the first one and sits 0.0917 lower (90.675 against 90.5833).
		ButtonColored_1.Rect = new Rect(72.775f, 90.675f, 16f, 9f);
		ButtonColored_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_1.Text = string.Empty;
		ButtonColored_1.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_1.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_1.LabelStyle);
		ButtonColored_1.AudioClipName = "ui_click";
		ButtonColored_1.EColor = PlayerAttribute.red;
		ButtonColored_1.BorderLeft = 50;
		ButtonColored_1.BorderRight = 50;
		ButtonColored_1.BorderTop = 20;
		ButtonColored_1.BorderBottom = 20;
		ButtonColored_1.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_1.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_1.Rotation = 0f;
		// Same settings as the Next button apart from its position, its name and the BTN_RANDOM
		// locale id.
		ButtonColored_1.LocaleID = ClientTextId.BTN_RANDOM;
		ButtonColored_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_1.HandleClick = false;
		AddElement(ButtonColored_1);

	}
}
