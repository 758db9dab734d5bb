/*
 * Builds a 120 by 343 panel holding a vertical texture strip and five stacked arrow buttons. The
 * constructor runs Init once. Init gives each element a Relative rect, colour and style, plus a
 * click sound for the buttons, then registers it with AddElement and keeps a reference in a public
 * field. The strip's texture is requested from ResourceCache with a load callback.
 */
using IxtaFen;
using UnityEngine;

public partial class LeftStickCanvas : IxtaFen.Canvas
{
	public DrawTextureGraphics DrawTexture;

	public Button Button;

	public Button Button_1;

	public Button Button_2;

	public Button Button_3;

	public Button Button_4;

	public LeftStickCanvas()
	{
		Init();
	}

	public void Init()
	{
		// Every Relative rect here is measured against this 120 by 343 area. For example, each
		// button's 83.33334 by 16.32653 works out to 100 by 56 pixels.
		Rect = new Rect(0f, 0f, 120f, 343f);
		CanvasName = "LeftStickPane";
		Description = "Панель со стрелками";

		DrawTexture = new DrawTextureGraphics(this);
		DrawTexture.ElementName = "DrawTexture";
		// Narrow strip from x 41.67 to 60.83, starting at y 0.39 with a height of 100.29.
		DrawTexture.Rect = new Rect(41.66667f, 0.3935878f, 19.16667f, 100.2915f);
		DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture.ParentRect = new Rect(765f, 268f, 120f, 343f);
		// ResourceCache.Load returns a value that is cast straight to Texture2D, and it is given
		// OnDrawTextureLoaded as the callback with a null extra argument. A null result stays null
		// through the cast, but any object that is not a Texture2D would throw
		// InvalidCastException.
		ResourceCallback callback = new ResourceCallback(new LoadCallback(OnDrawTextureLoaded), null);
		DrawTexture.Texture = (Texture2D)ResourceCache.Load("stick_lef", callback);
		DrawTexture.Rotation = 0f;
		DrawTexture.HandleClick = false;
		AddElement(DrawTexture);

		// Five buttons are stacked top to bottom at y 7.68, 22.84, 40.34, 56.95 and 74.74. Their
		// styles run ButtonArrowL1, L2, L3, L2, L1, so the middle one is unique and the outer
		// pairs mirror each other. Their x offsets vary between 0 and 6.67.
		Button = new Button(this);
		Button.ElementName = "Button";
		Button.Rect = new Rect(3.333333f, 7.682218f, 83.33334f, 16.32653f);
		Button.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button.Text = "Button";
		Button.Color = new Color(1f, 1f, 1f, 1f);
		Button.ParentRect = new Rect(765f, 268f, 120f, 343f);
		Button.HandleClick = false;
		Button.AudioClipName = "ui_click";
		Button.Rotation = 0f;
		Button.Style = StyleSkinManager.GetStyle("ButtonArrowL1", Button.Style);
		AddElement(Button);

		Button_1 = new Button(this);
		Button_1.ElementName = "Button_1";
		Button_1.Rect = new Rect(6.666667f, 22.84257f, 83.33334f, 16.32653f);
		Button_1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_1.Text = "Button";
		Button_1.Color = new Color(1f, 1f, 1f, 1f);
		Button_1.ParentRect = new Rect(765f, 268f, 120f, 343f);
		Button_1.HandleClick = false;
		Button_1.AudioClipName = "ui_click";
		Button_1.Rotation = 0f;
		Button_1.Style = StyleSkinManager.GetStyle("ButtonArrowL2", Button_1.Style);
		AddElement(Button_1);

		Button_2 = new Button(this);
		Button_2.ElementName = "Button_2";
		Button_2.Rect = new Rect(4.166667f, 40.33528f, 83.33334f, 16.32653f);
		Button_2.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_2.Text = "Button";
		Button_2.Color = new Color(1f, 1f, 1f, 1f);
		Button_2.ParentRect = new Rect(765f, 268f, 120f, 343f);
		Button_2.HandleClick = false;
		Button_2.AudioClipName = "ui_click";
		Button_2.Rotation = 0f;
		Button_2.Style = StyleSkinManager.GetStyle("ButtonArrowL3", Button_2.Style);
		AddElement(Button_2);

		Button_3 = new Button(this);
		Button_3.ElementName = "Button_3";
		Button_3.Rect = new Rect(3.333333f, 56.95335f, 83.33334f, 16.32653f);
		Button_3.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_3.Text = "Button";
		Button_3.Color = new Color(1f, 1f, 1f, 1f);
		Button_3.ParentRect = new Rect(765f, 268f, 120f, 343f);
		Button_3.HandleClick = false;
		Button_3.AudioClipName = "ui_click";
		Button_3.Rotation = 0f;
		Button_3.Style = StyleSkinManager.GetStyle("ButtonArrowL2", Button_3.Style);
		AddElement(Button_3);

		Button_4 = new Button(this);
		Button_4.ElementName = "Button_4";
		Button_4.Rect = new Rect(0f, 74.73761f, 83.33334f, 16.32653f);
		Button_4.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_4.Text = "Button";
		Button_4.Color = new Color(1f, 1f, 1f, 1f);
		Button_4.ParentRect = new Rect(765f, 268f, 120f, 343f);
		Button_4.HandleClick = false;
		Button_4.AudioClipName = "ui_click";
		Button_4.Rotation = 0f;
		Button_4.Style = StyleSkinManager.GetStyle("ButtonArrowL1", Button_4.Style);
		AddElement(Button_4);
	}
}
