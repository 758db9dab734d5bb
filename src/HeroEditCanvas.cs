/*
 * Builds the hero editor's layout in code: one 800x480 canvas named HeroEdit holding a background
 * picture, a window frame, the hero's animated preview, a name field with a small button beside
 * it, gender and race toggles, an arrow button and three colored buttons. Each element is made,
 * given its name, rect, look and text, then added with AddElement, so the order of the blocks is
 * the order of adding. The public fields keep the elements, and HeroEditScreen's handlers reach
 * fields of these names through m_hero, for instance to set the toggles, read the name field and
 * relabel Save.
 */
using IxtaFen;
using UnityEngine;

/// <summary>
/// The Relative rects here run on a 0 to 100 scale: the background takes 0 to 100 on both axes, and
/// no element reaches past 100 either way.
/// </summary>
public class HeroEditCanvas : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRectTemplate;

	public WindowEx WindowEx;

	/// <summary>
	/// The hero's animated preview; the screen's RefreshHeroPreview gives it a clip and starts it.
	/// </summary>
	public AnimationsGUI AnimationsGUI;

	/// <summary>
	/// Name entry of at most 16 characters; on Save its trimmed text is the name sent, or the
	/// hero's current name when it is blank.
	/// </summary>
	public TextField TextField;

	/// <summary>
	/// Small button with the ib_random icon, right beside the name field.
	/// </summary>
	public ButtonTexture ButtonTexture_1;

	/// <summary>
	/// The screen turns each gender toggle on only when the hero's gender matches it.
	/// </summary>
	public ToggleButton ToggleButtonMale;

	public ToggleButton ToggleButtonFemale;

	/// <summary>
	/// The race toggles work the same way with the hero's race: human, elf or orc.
	/// </summary>
	public ToggleButton ToggleButton_Human;

	public ToggleButton ToggleButton_Elf;

	public ToggleButton ToggleButton_Orc;

	public ButtonTexture ButtonTexture;

	public ButtonColored ButtonColored;

	public ButtonColored ButtonColored_1;

	/// <summary>
	/// Save button; SetSkinCost replaces its Text with the save label followed by the cost.
	/// </summary>
	public ButtonColored ButtonColored_2;

	public HeroEditCanvas()
	{
		// Init runs from the constructor, so a new canvas already holds every element; each
		// further call makes and adds a fresh set.
		Init();
	}

	public void Init()
	{
		// The canvas rect, 800 by 480, is also the ParentRect given to every element below.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "HeroEdit";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		// Added first, before every other element; ScaleToFit keeps the texture's proportions
		// inside the element's area.
		DrawTextureAnimBg.TextureName = "craft_hero";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRectTemplate = new DesignRect(this);
		DesignRectTemplate.ElementName = "DesignRectTemplate";
		DesignRectTemplate.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRectTemplate.HandleClick = false;
		AddElement(DesignRectTemplate);

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// The window spans 44.1523 to 99.8522 across and 9.67261 to 97.87261 down, leaving the
		// left part of the canvas to the preview.
		WindowEx.Rect = new Rect(44.1523f, 9.67261f, 55.6999f, 88.2f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);
		// The title is shown but empty, and TabStyle None gives the window no tabs.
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
		// The preview takes 0 to 44 across and the full height, so it stops just left of the
		// window's edge at 44.1523.
		AnimationsGUI.Rect = new Rect(0f, 0f, 44f, 100f);
		AnimationsGUI.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		AnimationsGUI.Text = "AnimationsGUI";
		AnimationsGUI.Color = new Color(1f, 1f, 1f, 1f);
		AnimationsGUI.Rotation = 0f;
		AnimationsGUI.Style = StyleSkinManager.GetStyle("box", AnimationsGUI.Style);
		AnimationsGUI.ParentRect = new Rect(0f, 0f, 800f, 480f);
		AnimationsGUI.HandleClick = false;
		AddElement(AnimationsGUI);

		TextField = new TextField(this);
		TextField.ElementName = "TextField";
		// The name row lies at 22: the field runs 50 to 86 across, and the random button from 87
		// fills the row to 94, the right end every form row shares.
		TextField.Rect = new Rect(50f, 22f, 36f, 8f);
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

		ButtonTexture_1 = new ButtonTexture(this);
		ButtonTexture_1.ElementName = "ButtonTexture_1";
		ButtonTexture_1.Rect = new Rect(87f, 22f, 7f, 8f);
		ButtonTexture_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonTexture_1.Text = string.Empty;
		ButtonTexture_1.Color = new Color(1f, 1f, 1f, 1f);
		ButtonTexture_1.AudioClipName = "ui_click";
		ButtonTexture_1.Rotation = 0f;
		// The explicit cast throws if ib_random loads as some other asset type; a null load passes
		// through as null.
		ButtonTexture_1.Texture = (Texture2D)ResourceCache.Load("ib_random");
		ButtonTexture_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonTexture_1.HandleClick = false;
		AddElement(ButtonTexture_1);

		ToggleButtonMale = new ToggleButton(this);
		ToggleButtonMale.ElementName = "ToggleButtonMale";
		// Gender row at 34: male from 50 to 71, female from 73 to 94, with a 2-unit gap.
		ToggleButtonMale.Rect = new Rect(50f, 34f, 21f, 8f);
		ToggleButtonMale.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButtonMale.Text = string.Empty;
		ToggleButtonMale.Color = new Color(1f, 1f, 1f, 1f);
		// Every toggle starts off; RefreshHeroPreview later turns on the one matching the hero.
		ToggleButtonMale.Value = false;
		ToggleButtonMale.Style = StyleSkinManager.GetStyle("toggle", ToggleButtonMale.Style);
		ToggleButtonMale.LocaleID = ClientTextId.LBL_MALE;
		ToggleButtonMale.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButtonMale.HandleClick = false;
		AddElement(ToggleButtonMale);

		ToggleButtonFemale = new ToggleButton(this);
		ToggleButtonFemale.ElementName = "ToggleButtonFemale";
		ToggleButtonFemale.Rect = new Rect(73f, 34f, 21f, 8f);
		ToggleButtonFemale.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButtonFemale.Text = string.Empty;
		ToggleButtonFemale.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButtonFemale.Value = false;
		ToggleButtonFemale.Style = StyleSkinManager.GetStyle("toggle", ToggleButtonFemale.Style);
		ToggleButtonFemale.LocaleID = ClientTextId.LBL_FEMALE;
		ToggleButtonFemale.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButtonFemale.HandleClick = false;
		AddElement(ToggleButtonFemale);

		ToggleButton_Human = new ToggleButton(this);
		ToggleButton_Human.ElementName = "ToggleButton_Human";
		// Race row at 46: three toggles of width 14 with 1-unit gaps, human 50 to 64, elf 65 to
		// 79, orc 80 to 94.
		ToggleButton_Human.Rect = new Rect(50f, 46f, 14f, 8f);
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
		ToggleButton_Elf.Rect = new Rect(65f, 46f, 14f, 8f);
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
		ToggleButton_Orc.Rect = new Rect(80f, 46f, 14f, 8f);
		ToggleButton_Orc.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ToggleButton_Orc.Text = string.Empty;
		ToggleButton_Orc.Color = new Color(1f, 1f, 1f, 1f);
		ToggleButton_Orc.Value = false;
		ToggleButton_Orc.Style = StyleSkinManager.GetStyle("toggle", ToggleButton_Orc.Style);
		ToggleButton_Orc.LocaleID = ClientTextId.LBL_ORC;
		ToggleButton_Orc.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ToggleButton_Orc.HandleClick = false;
		AddElement(ToggleButton_Orc);

		ButtonTexture = new ButtonTexture(this);
		ButtonTexture.ElementName = "ButtonTexture";
		// The arrow_tab_r button sits at 36 to 42 across, inside the preview's area (0 to 44)
		// rather than in the window.
		ButtonTexture.Rect = new Rect(36f, 45f, 6f, 10f);
		ButtonTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonTexture.Text = string.Empty;
		ButtonTexture.Color = new Color(1f, 1f, 1f, 1f);
		ButtonTexture.AudioClipName = "ui_click";
		ButtonTexture.Rotation = 0f;
		ButtonTexture.Texture = (Texture2D)ResourceCache.Load("arrow_tab_r");
		ButtonTexture.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonTexture.HandleClick = false;
		AddElement(ButtonTexture);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		// Button row at 60: this BTN_RANDOM button takes 50 to 71 and the BTN_EDIT_HERO button 73
		// to 94, the same columns as the gender toggles.
		ButtonColored.Rect = new Rect(50f, 60f, 21f, 9f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored.Text = string.Empty;
		// Each colored button is tinted red by both Color and EColor and draws its label white and
		// centered.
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
		ButtonColored.LocaleID = ClientTextId.BTN_RANDOM;
		ButtonColored.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

		ButtonColored_1 = new ButtonColored(this);
		ButtonColored_1.ElementName = "ButtonColored_1";
		ButtonColored_1.Rect = new Rect(73f, 60f, 21f, 9f);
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
		ButtonColored_1.LocaleID = ClientTextId.BTN_EDIT_HERO;
		ButtonColored_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_1.HandleClick = false;
		AddElement(ButtonColored_1);

		ButtonColored_2 = new ButtonColored(this);
		ButtonColored_2.ElementName = "ButtonColored_2";
		// Save sits apart under the window, 63.625 to 79.625 across and 90.625 to 99.625 down.
		ButtonColored_2.Rect = new Rect(63.625f, 90.625f, 16f, 9f);
		ButtonColored_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		ButtonColored_2.Text = string.Empty;
		ButtonColored_2.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored_2.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_2.LabelStyle);
		ButtonColored_2.AudioClipName = "ui_click";
		ButtonColored_2.EColor = PlayerAttribute.red;
		ButtonColored_2.BorderLeft = 50;
		ButtonColored_2.BorderRight = 50;
		ButtonColored_2.BorderTop = 20;
		ButtonColored_2.BorderBottom = 20;
		ButtonColored_2.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored_2.Alignment = TextAnchor.MiddleCenter;
		ButtonColored_2.Rotation = 0f;
		ButtonColored_2.LocaleID = ClientTextId.BTN_SAVE;
		ButtonColored_2.ParentRect = new Rect(0f, 0f, 800f, 480f);
		ButtonColored_2.HandleClick = false;
		AddElement(ButtonColored_2);

	}
}
