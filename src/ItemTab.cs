/*
 * Lays out a fixed 325×135 panel holding a label, a text field and a coloured button. Each element
 * is sized in percent of the canvas rect and added in the order the canvas draws them. The canvas
 * Rect is set first because AddElement replaces each element's ParentRect with the canvas's layout
 * rect.
 */
using IxtaFen;
using UnityEngine;

public class ItemTab : IxtaFen.Canvas
{
	public Label Label;

	public TextField TextField;

	public ButtonColored ButtonColored;

	public ItemTab()
	{
		// Init appends new elements on every call, so it runs once, from the constructor.
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 325f, 135f);
		CanvasName = "Arena_findByName";

		Label = new Label(this);
		Label.ElementName = "Label";
		// Relative mode takes percents of the parent: x 5 is 16.25 px of 325, and width 90 is
		// 292.5 px.
		Label.Rect = new Rect(5f, 2f, 90f, 25f);
		Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Label.Text = string.Empty;
		Label.Color = new Color(1f, 1f, 1f, 1f);
		Label.TextColor = new Color(1f, 1f, 1f, 1f);
		Label.Alignment = TextAnchor.MiddleCenter;
		Label.Rotation = 0f;
		Label.Style = StyleSkinManager.GetStyle("label", Label.Style);
		// Outside editor mode, LocaleID replaces the empty Text with the locale string.
		Label.LocaleID = ClientTextId.LBL_TAB_FIND_BY_NAME;
		Label.ParentRect = new Rect(0f, 0f, 325f, 135f);
		Label.HandleClick = true;
		AddElement(Label);

		TextField = new TextField(this);
		TextField.ElementName = "TextField";
		TextField.Rect = new Rect(5f, 32f, 90f, 28f);
		TextField.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		TextField.Text = "TextField";
		TextField.Color = new Color(1f, 1f, 1f, 1f);
		TextField.Value = string.Empty;
		TextField.MaxLength = 16;
		TextField.IsPasswordField = false;
		TextField.Rotation = 0f;
		TextField.Style = StyleSkinManager.GetStyle("TextFieldHero", TextField.Style);
		TextField.ParentRect = new Rect(0f, 0f, 325f, 135f);
		// With HandleClick false, the ElementBase click path records no press and raises no
		// ClickEvent for this element.
		TextField.HandleClick = false;
		AddElement(TextField);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		// 30% of 325 puts the button's left edge at 97.5 px, 40% makes it 130 px wide, and 66% of
		// 135 puts its top at 89.1 px.
		ButtonColored.Rect = new Rect(30f, 66f, 40f, 30f);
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
		ButtonColored.ParentRect = new Rect(0f, 0f, 325f, 135f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

	}
}
