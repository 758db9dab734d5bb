/*
 * Builds the 800×480 loading spinner screen. It consists of a BoxPopUp-styled box and an animated
 * sprite drawn from a 15-frame sheet. The constructor runs Init, so both elements exist once the
 * canvas is created.
 */
using UnityEngine;

public class SpinnerCanvas : IxtaFen.Canvas
{

	public IxtaFen.Box Box;
	public IxtaFen.SpriteAnimElement Sprite;
	
	public SpinnerCanvas()
	{
		Init();
	}
	
	public void Init()
	{
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "SpinnerScr";
		Box = new IxtaFen.Box(this); 
		Box.ElementName = "Box";
		Box.Rect = new Rect(40f, 40f, 20f, 20f); 
		Box.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Box.Text = string.Empty;
		Box.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Box.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		Box.Rotation = 0.000000f; 
		Box.Style = StyleSkinManager.GetStyle("BoxPopUp", Box.Style); 
		Box.HandleClick = false; 
		
		AddElement(Box);

		Sprite = new IxtaFen.SpriteAnimElement(this); 
		Sprite.ElementName = "Sprite";
		// The sprite's centre, 46 + 8 / 2 = 50 and 43.5 + 13.333 / 2 ≈ 50.17, matches the box
		// centre 40 + 20 / 2 = 50, so it sits in the middle of the box.
		Sprite.Rect = new Rect(46f, 43.500000f, 8f, 13.333330f); 
		Sprite.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative; 
		Sprite.Text = "Sprite";
		Sprite.Color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f); 
		Sprite.ParentRect = new Rect(425f, 199.5f, 800f, 480f); 
		Sprite.HandleClick = false; 
		Sprite.SpriteMap = (Texture2D) Resources.Load ("Textures/StandaloneGUI/spinner_load", typeof(Texture2D));
		// The sheet is read as 1 column by 15 rows, and CountSprites of 15 equals that product.
		Sprite.CountSpriteCols = 1; 
		Sprite.CountSpriteRows = 15; 
		Sprite.CountSprites = 15; 
		Sprite.SpriteSpeed = 0.100000f; 
		Sprite.Rotation = 0.000000f; 
		Sprite.Style = StyleSkinManager.GetStyle("Sprite", Sprite.Style); 
		
		AddElement(Sprite);

	}
			
}
