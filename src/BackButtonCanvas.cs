/*
 * Builds a 50×30 canvas holding one texture button that reads BACK. It loads the button's three
 * state textures from Resources and takes its style from the ButtonBack skin entry. The
 * constructor runs Init, so the button exists as soon as the canvas is created.
 */
using UnityEngine;

public class BackButtonCanvas : IxtaFen.Canvas
{

	public IxtaFen.ButtonTextureEx Button;
	
	public BackButtonCanvas()
	{
		Init();
	}
	
	public void Init()
	{
		Rect = new Rect(0f, 0f, 50f, 30f);
		CanvasName = "TemplateActivePaneBack";
		Button = new IxtaFen.ButtonTextureEx(this); 
		Button.ElementName = "Button";
		Button.Rect = new Rect(0f, 0f, 100f, 100f); 
		Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Button.Text = "BACK";
		Button.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Button.ParentRect = new Rect(800f, 424.5f, 50f, 30f); 
		Button.AudioClipName = "sound_view_clicked";
		Button.HandleClick = false; 
		Button.ScaleMode = ScaleMode.ScaleToFit; 
		// Active and hover share the arrow_back_of texture and the normal state uses
		// arrow_back_on; each Resources.Load result is cast to Texture2D.
		Button.TextureActive = (Texture2D) Resources.Load ("Textures/UI/arrow_back_of", typeof(Texture2D));
		Button.TextureHover = (Texture2D) Resources.Load ("Textures/UI/arrow_back_of", typeof(Texture2D));
		Button.TextureNormal = (Texture2D) Resources.Load ("Textures/UI/arrow_back_on", typeof(Texture2D));
		Button.LocaleID = ClientTextId.BTN_BACK;  
		Button.Rotation = 0.000000f; 
		Button.Style = StyleSkinManager.GetStyle("ButtonBack", Button.Style); 
		
		AddElement(Button);

	}
			
}
