/*
 * A 325×135 canvas with three children, each in Relative layout against a ParentRect of the
 * canvas's own size. They are a picture strip at the left, an HTML text block beside it and a red
 * coloured button below that block. Init runs from the constructor, and it creates new elements
 * each time it is called.
 */
using IxtaFen;
using UnityEngine;

public class TeamTab : IxtaFen.Canvas
{
	public DrawTexture DrawTexture;

	public HTMLContent HTMLContent;

	public ButtonColored ButtonColored;

	public TeamTab()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 325f, 135f);
		CanvasName = "Arena_zombie";

		DrawTexture = new DrawTexture(this);
		DrawTexture.ElementName = "DrawTexture";
		// In Relative layout the rect is in percent of the parent, as the slot panels' pixels ×
		// 100 / window size shows. At 325×135 this gives x ≈ 16, width ≈ 81 and height ≈ 122
		// pixels.
		DrawTexture.Rect = new Rect(5f, 5f, 25f, 90f);
		DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture.Rotation = 0f;
		DrawTexture.ParentRect = new Rect(0f, 0f, 325f, 135f);
		DrawTexture.HandleClick = false;
		AddElement(DrawTexture);

		HTMLContent = new HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(33f, 5f, 62f, 55f);
		HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = string.Empty;
		HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
		HTMLContent.HtmlText = string.Empty;
		HTMLContent.Rotation = 0f;
		HTMLContent.ParentRect = new Rect(0f, 0f, 325f, 135f);
		// HTMLContent is the only element here whose HandleClick is true.
		HTMLContent.HandleClick = true;
		AddElement(HTMLContent);

		ButtonColored = new ButtonColored(this);
		ButtonColored.ElementName = "ButtonColored";
		ButtonColored.Rect = new Rect(45f, 66f, 40f, 30f);
		ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		// Text stays empty here; the button's label is set through LocaleID below.
		ButtonColored.Text = string.Empty;
		ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
		ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored.LabelStyle);
		ButtonColored.AudioClipName = "ui_click";
		// The red is set twice, once as Color and once as EColor.
		ButtonColored.EColor = PlayerAttribute.red;
		ButtonColored.BorderLeft = 50;
		ButtonColored.BorderRight = 50;
		ButtonColored.BorderTop = 20;
		ButtonColored.BorderBottom = 20;
		ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
		ButtonColored.Alignment = TextAnchor.MiddleCenter;
		ButtonColored.Rotation = 0f;
		ButtonColored.LocaleID = ClientTextId.LBL_ZOMBIE;
		ButtonColored.ParentRect = new Rect(0f, 0f, 325f, 135f);
		ButtonColored.HandleClick = false;
		AddElement(ButtonColored);

	}
}
