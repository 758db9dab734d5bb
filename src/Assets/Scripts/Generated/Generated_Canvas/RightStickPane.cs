/*
 * Builds a 120×343 vertical pane: a stick texture drawn through DrawTextureGraphics, with five
 * arrow buttons stacked in a column over it. Init, run by the constructor, configures each element
 * and registers it with AddElement, texture first, then the buttons top to bottom. Every element
 * shares a ParentRect sized like the canvas. Each button plays "ui_click" and uses one of three
 * arrow styles, with R1 and R2 each used twice.
 */
using UnityEngine;
using eTopLeftPoint = IxtaFen.Canvas.ePositionPoint;

public partial class RightStickPane : IxtaFen.Canvas
{
	/// <summary>
	/// Named DrawTexture but holds a DrawTextureGraphics, and unlike the DrawTexture elements of
	/// the other canvases, no ScaleMode is set on it.
	/// </summary>
	public IxtaFen.DrawTextureGraphics DrawTexture;
	public IxtaFen.Button Button;
	public IxtaFen.Button ArrowR2Button;
	public IxtaFen.Button ArrowR3Button;
	public IxtaFen.Button ArrowR1LowerButton;
	public IxtaFen.Button ArrowR2LowerButton;

	public RightStickPane ()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0,0,120,343);
		CanvasName = "RightStickPane";
		Description = "Панель со стрелками";

		DrawTexture = new IxtaFen.DrawTextureGraphics(this);
		DrawTexture.ElementName = "DrawTexture";
		// x 30.83 plus width 19.17 ends exactly at 50, the middle of the 0–100 range. Height
		// 100.29 from y 0 reaches just past 100.
		DrawTexture.Rect = new Rect(30.83333f, 0, 19.16667f, 100.2915f);
		DrawTexture.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1,1,1,1);
		DrawTexture.ParentRect = new Rect(765f, 268f, 120, 343);
		// OnRightStickTextureLoaded is the load callback. The returned object is cast to
		// Texture2D, and the cast throws for another non-null type.
		ResourceCallback rightStickCallback = new ResourceCallback(new LoadCallback(OnRightStickTextureLoaded), null);
			DrawTexture.Texture = (Texture2D)ResourceCache.Load("stick_rig", rightStickCallback);
			DrawTexture.Rotation = 0;
			DrawTexture.HandleClick = false;
		AddElement(DrawTexture);

		Button = new IxtaFen.Button(this);
		Button.ElementName = "Button";
		// All five buttons share width 83.33 and height 16.33, with y at 6.47, 22.94, 40, 56.76
		// and 72.65. Steps of 15.9 to 17.1 put each button just below the one before, and the
		// fourth and fifth overlap by about 0.44. x drifts between 2.5 and 7.5.
		Button.Rect = new Rect(3.333333f, 6.470588f, 83.33333f, 16.32653f);
		Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		Button.Text = "Button";
		Button.Color = new Color(1,1,1,1);
		Button.ParentRect = new Rect(765f, 268f, 120, 343);
			Button.HandleClick = false;
			Button.AudioClipName = "ui_click";
			Button.Rotation = 0;
			Button.Style = StyleSkinManager.GetStyle("ButtonArrowR1",Button.Style);
		AddElement(Button);

		// ElementNames "Button_1" to "Button_4" differ from the field names, so code that finds
		// elements by name must use these values.
		ArrowR2Button = new IxtaFen.Button(this);
		ArrowR2Button.ElementName = "Button_1";
		ArrowR2Button.Rect = new Rect(2.5f, 22.94118f, 83.33333f, 16.32653f);
		ArrowR2Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		ArrowR2Button.Text = "Button";
		ArrowR2Button.Color = new Color(1,1,1,1);
		ArrowR2Button.ParentRect = new Rect(765f, 268f, 120, 343);
			ArrowR2Button.HandleClick = false;
			ArrowR2Button.AudioClipName = "ui_click";
			ArrowR2Button.Rotation = 0;
			ArrowR2Button.Style = StyleSkinManager.GetStyle("ButtonArrowR2",ArrowR2Button.Style);
		AddElement(ArrowR2Button);

		ArrowR3Button = new IxtaFen.Button(this);
		ArrowR3Button.ElementName = "Button_2";
		ArrowR3Button.Rect = new Rect(4.166667f, 40, 83.33333f, 16.32653f);
		ArrowR3Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		ArrowR3Button.Text = "Button";
		ArrowR3Button.Color = new Color(1,1,1,1);
		ArrowR3Button.ParentRect = new Rect(765f, 268f, 120, 343);
			ArrowR3Button.HandleClick = false;
			ArrowR3Button.AudioClipName = "ui_click";
			ArrowR3Button.Rotation = 0;
			ArrowR3Button.Style = StyleSkinManager.GetStyle("ButtonArrowR3",ArrowR3Button.Style);
		AddElement(ArrowR3Button);

		// The lower pair reuses the ButtonArrowR1 and ButtonArrowR2 styles, so the column of
		// styles reads R1, R2, R3, R1, R2.
		ArrowR1LowerButton = new IxtaFen.Button(this);
		ArrowR1LowerButton.ElementName = "Button_3";
		ArrowR1LowerButton.Rect = new Rect(5.833333f, 56.76471f, 83.33333f, 16.32653f);
		ArrowR1LowerButton.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		ArrowR1LowerButton.Text = "Button";
		ArrowR1LowerButton.Color = new Color(1,1,1,1);
		ArrowR1LowerButton.ParentRect = new Rect(765f, 268f, 120, 343);
			ArrowR1LowerButton.HandleClick = false;
			ArrowR1LowerButton.AudioClipName = "ui_click";
			ArrowR1LowerButton.Rotation = 0;
			ArrowR1LowerButton.Style = StyleSkinManager.GetStyle("ButtonArrowR1",ArrowR1LowerButton.Style);
		AddElement(ArrowR1LowerButton);

		ArrowR2LowerButton = new IxtaFen.Button(this);
		ArrowR2LowerButton.ElementName = "Button_4";
		ArrowR2LowerButton.Rect = new Rect(7.5f, 72.64706f, 83.33333f, 16.32653f);
		ArrowR2LowerButton.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		ArrowR2LowerButton.Text = "Button";
		ArrowR2LowerButton.Color = new Color(1,1,1,1);
		ArrowR2LowerButton.ParentRect = new Rect(765f, 268f, 120, 343);
			ArrowR2LowerButton.HandleClick = false;
			ArrowR2LowerButton.AudioClipName = "ui_click";
			ArrowR2LowerButton.Rotation = 0;
			ArrowR2LowerButton.Style = StyleSkinManager.GetStyle("ButtonArrowR2",ArrowR2LowerButton.Style);
		AddElement(ArrowR2LowerButton);
	}
}
