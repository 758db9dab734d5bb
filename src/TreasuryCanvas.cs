/*
 * The treasury screen's 800×480 canvas. It has a full-size background with the "treasury" texture,
 * three pictures in a row, a clear button laid exactly over each picture and a labelled button
 * under each one. Every child uses Relative layout against a ParentRect of the canvas size, and
 * none handles clicks itself. TreasuryScreen gives the three pictures their textures and click
 * handlers. Init runs from the constructor and adds new elements on each call.
 */
using IxtaFen;
using UnityEngine;

public class TreasuryCanvas : IxtaFen.Canvas
{
	public DrawTextureAnimBgPlaneElement DrawTextureAnimBg;

	public DesignRect DesignRect;

	public DrawTextureGraphics DrawTextureGraphics;

	public DrawTextureGraphics DrawTextureGraphics_1;

	public DrawTextureGraphics DrawTextureGraphics_2;

	public Button Button;

	public Button Button_1;

	public Button Button_2;

	public Button Button_3;

	public Button Button_4;

	public Button Button_5;

	public TreasuryCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Treasury";

		DrawTextureAnimBg = new DrawTextureAnimBgPlaneElement(this);
		DrawTextureAnimBg.ElementName = "DrawTextureAnimBg";
		// 0, 0, 100, 100 in percent covers the whole canvas, and ScaleToFit keeps the texture's
		// proportions inside it.
		DrawTextureAnimBg.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTextureAnimBg.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureAnimBg.Text = "DrawTextureAnimBg";
		DrawTextureAnimBg.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureAnimBg.ScaleMode = ScaleMode.ScaleToFit;
		DrawTextureAnimBg.Rotation = 0f;
		DrawTextureAnimBg.TextureName = "treasury";
		DrawTextureAnimBg.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureAnimBg.HandleClick = false;
		AddElement(DrawTextureAnimBg);

		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		// Has no texture or text and takes no clicks.
		DesignRect.Rect = new Rect(0f, 0f, 9.09091f, 8.57143f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);

		DrawTextureGraphics = new DrawTextureGraphics(this);
		DrawTextureGraphics.ElementName = "DrawTextureGraphics";
		// The three pictures share y 20 and a size of 24×45 percent, and start at x 8, 38 and 68.
		// That makes them 30 apart with a 6 percent gap between them. On 800×480 the first covers
		// 64 to 256 px across and 96 to 312 px down.
		DrawTextureGraphics.Rect = new Rect(8f, 20f, 24f, 45f);
		DrawTextureGraphics.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureGraphics.Text = "DrawTextureGraphics";
		DrawTextureGraphics.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureGraphics.Rotation = 0f;
		DrawTextureGraphics.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureGraphics.HandleClick = false;
		AddElement(DrawTextureGraphics);

		DrawTextureGraphics_1 = new DrawTextureGraphics(this);
		DrawTextureGraphics_1.ElementName = "DrawTextureGraphics_1";
		DrawTextureGraphics_1.Rect = new Rect(38f, 20f, 24f, 45f);
		DrawTextureGraphics_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureGraphics_1.Text = "DrawTextureGraphics_1";
		DrawTextureGraphics_1.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureGraphics_1.Rotation = 0f;
		DrawTextureGraphics_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureGraphics_1.HandleClick = false;
		AddElement(DrawTextureGraphics_1);

		DrawTextureGraphics_2 = new DrawTextureGraphics(this);
		DrawTextureGraphics_2.ElementName = "DrawTextureGraphics_2";
		DrawTextureGraphics_2.Rect = new Rect(68f, 20f, 24f, 45f);
		DrawTextureGraphics_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTextureGraphics_2.Text = "DrawTextureGraphics_2";
		DrawTextureGraphics_2.Color = new Color(1f, 1f, 1f, 1f);
		DrawTextureGraphics_2.Rotation = 0f;
		DrawTextureGraphics_2.ParentRect = new Rect(0f, 0f, 800f, 480f);
		DrawTextureGraphics_2.HandleClick = false;
		AddElement(DrawTextureGraphics_2);

		Button = new Button(this);
		Button.ElementName = "Button";
		// This button has the same rect as DrawTextureGraphics, and Button_1 and Button_2 match
		// the other two pictures. They are added after the pictures and use the empty button style
		// with no text.
		Button.Rect = new Rect(8f, 20f, 24f, 45f);
		Button.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button.Text = string.Empty;
		Button.Color = new Color(1f, 1f, 1f, 1f);
		Button.AudioClipName = "ui_click";
		Button.Rotation = 0f;
		Button.Style = StyleSkinManager.GetStyle("ButtonEmpty", Button.Style);
		Button.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button.HandleClick = false;
		AddElement(Button);

		Button_1 = new Button(this);
		Button_1.ElementName = "Button_1";
		Button_1.Rect = new Rect(38f, 20f, 24f, 45f);
		Button_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_1.Text = string.Empty;
		Button_1.Color = new Color(1f, 1f, 1f, 1f);
		Button_1.AudioClipName = "ui_click";
		Button_1.Rotation = 0f;
		Button_1.Style = StyleSkinManager.GetStyle("ButtonEmpty", Button_1.Style);
		Button_1.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_1.HandleClick = false;
		AddElement(Button_1);

		Button_2 = new Button(this);
		Button_2.ElementName = "Button_2";
		Button_2.Rect = new Rect(68f, 20f, 24f, 45f);
		Button_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_2.Text = string.Empty;
		Button_2.Color = new Color(1f, 1f, 1f, 1f);
		Button_2.AudioClipName = "ui_click";
		Button_2.Rotation = 0f;
		Button_2.Style = StyleSkinManager.GetStyle("ButtonEmpty", Button_2.Style);
		Button_2.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_2.HandleClick = false;
		AddElement(Button_2);

		Button_3 = new Button(this);
		Button_3.ElementName = "Button_3";
		// The labelled buttons sit at y 68, below the pictures, which end at y 65. Each is centred
		// under its picture: button x 10 + 10 = 20 matches picture x 8 + 12 = 20.
		Button_3.Rect = new Rect(10f, 68f, 20f, 8f);
		Button_3.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_3.Text = string.Empty;
		Button_3.Color = new Color(1f, 1f, 1f, 1f);
		Button_3.AudioClipName = "ui_click";
		Button_3.Rotation = 0f;
		Button_3.Style = StyleSkinManager.GetStyle("button", Button_3.Style);
		// The shrooms, gold and exit labels go left to right, in the same order as the pictures
		// above them.
		Button_3.LocaleID = ClientTextId.BTN_TREASURY_SHROOMS;
		Button_3.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_3.HandleClick = false;
		AddElement(Button_3);

		Button_4 = new Button(this);
		Button_4.ElementName = "Button_4";
		Button_4.Rect = new Rect(40f, 68f, 20f, 8f);
		Button_4.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_4.Text = string.Empty;
		Button_4.Color = new Color(1f, 1f, 1f, 1f);
		Button_4.AudioClipName = "ui_click";
		Button_4.Rotation = 0f;
		Button_4.Style = StyleSkinManager.GetStyle("button", Button_4.Style);
		Button_4.LocaleID = ClientTextId.BTN_TREASURY_GOLD;
		Button_4.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_4.HandleClick = false;
		AddElement(Button_4);

		Button_5 = new Button(this);
		Button_5.ElementName = "Button_5";
		Button_5.Rect = new Rect(70f, 68f, 20f, 8f);
		Button_5.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_5.Text = string.Empty;
		Button_5.Color = new Color(1f, 1f, 1f, 1f);
		Button_5.AudioClipName = "ui_click";
		Button_5.Rotation = 0f;
		Button_5.Style = StyleSkinManager.GetStyle("button", Button_5.Style);
		Button_5.LocaleID = ClientTextId.BTN_TREASURY_EXIT;
		Button_5.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_5.HandleClick = false;
		AddElement(Button_5);

	}
}
