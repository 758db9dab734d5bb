/*
 * Builds a 370 × 355 canvas in Init, which the constructor runs once. From top to bottom it stacks
 * a picture loaded from ResourceCache, a message label, an HTMLContent area and a horizontal
 * slider. The label text, LocaleID and slider settings match ShroomsDealerAddCanvas, but this
 * canvas has no payment buttons. Each element is named, placed with a Relative-mode rect, styled
 * and registered with AddElement, and the public fields keep the references.
 */
using IxtaFen;
using UnityEngine;

//------------------------------------------------------------------------------------------------
public partial class ShroomsDealerAddGoldCanvas : Canvas
{
	//------------------------
	// Graphics Elements 
	//------------------------
	public DrawTextureGraphics DrawTexture;
	public Label Label;
	public HorizontalSliderFixed HorizontalSliderFixed;
	public HTMLContent HTMLContent;
	
	public ShroomsDealerAddGoldCanvas ()
	{
		Init ();
	}
		
	//--------------------------------
	//  Init Methods
	//--------------------------------
	public void Init ()
	{
		#region Element Creation


		Rect = new   Rect (0f, 0f, 370f, 355f);
		CanvasName = "ShroomsDealerAddGold";
		
		DrawTexture = new   DrawTextureGraphics (this);
		DrawTexture.ElementName  = "DrawTexture";
		// The picture's x of 36.89 plus half its 23.78 width puts its centre at 48.78, near the
		// middle (49.92) of the label's 2.27 to 97.57 span.
		DrawTexture.Rect  = new   Rect (36.89189f, 4.5831f, 23.78378f, 29.29577f);
		DrawTexture.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text  = "DrawTexture";
		DrawTexture.Color  = new   Color (1f, 1f, 1f, 1f);
		DrawTexture.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		ResourceCallback findTextureCallback = new ResourceCallback (new LoadCallback (OnDrawTextureLoaded), null);
		// The double cast requires Load to return a Texture2D or null; any other type throws
		// InvalidCastException.
		DrawTexture.Texture  = (Texture2D)(object)ResourceCache.Load ("ib_shr_find", findTextureCallback);
		DrawTexture.Rotation  = 0f;
		DrawTexture.HandleClick  = false;
		AddElement(DrawTexture);
		
		Label = new   Label (this);
		Label.ElementName  = "Label";
		Label.Rect  = new   Rect (2.267567f, 39.13945f, 95.30006f, 14.5f);
		Label.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		Label.Text  = "Чем больше покупаешь, тем меньше платишь за единицу, друг мой.";
		Label.Color  = new   Color (1f, 1f, 1f, 1f);
		Label.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		Label.TextColor  = new   Color (1f, 1f, 1f, 1f);
		Label.Alignment  =   TextAnchor.MiddleCenter;
		Label.LocaleID  =   ClientTextId.LBL_DEALER_ADD_SHROOMS_BUY;
		Label.Rotation  = 0f;
		Label.Style  = StyleSkinManager.GetStyle("label", Label.Style );
		Label.HandleClick  = true;
		AddElement(Label);
		
		HorizontalSliderFixed = new   HorizontalSliderFixed (this);
		HorizontalSliderFixed.ElementName  = "HorizontalSliderFixed";
		// The slider at y 76.08 follows HTMLContent, which ends at 56.76 + 17 = 73.76. Both sit
		// about 37 lower than on ShroomsDealerAddCanvas, below the picture and the label.
		HorizontalSliderFixed.Rect  = new   Rect (-0.1027029f, 76.08016f, 100.1002f, 11f);
		HorizontalSliderFixed.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		HorizontalSliderFixed.Text  = "HorizontalSliderFixed";
		HorizontalSliderFixed.Color  = new   Color (1f, 1f, 1f, 1f);
		HorizontalSliderFixed.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		ResourceCallback sliderTextureCallback = new ResourceCallback (new LoadCallback (OnSliderTextureLoaded), null);
		HorizontalSliderFixed.Texture  = (Texture2D)(object)ResourceCache.Load ("scroll_guard_2", sliderTextureCallback);
		HorizontalSliderFixed.StylePopup  = StyleSkinManager.GetStyle("boxinfbaloon", HorizontalSliderFixed.StylePopup );
		ResourceCallback sliderThumbCallback = new ResourceCallback (new LoadCallback (OnSliderThumbLoaded), null);
		HorizontalSliderFixed.TextureThumb  = (Texture2D)(object)ResourceCache.Load ("scroll_guard_1", sliderThumbCallback);
		HorizontalSliderFixed.Value  = 0;
		HorizontalSliderFixed.MaxValue  = 2;
		HorizontalSliderFixed.ScaleMode  =   ScaleMode.ScaleToFit;
		HorizontalSliderFixed.BorderTop  = 5;
		HorizontalSliderFixed.BorderBottom  = 5;
		HorizontalSliderFixed.BorderLeft  = 5;
		HorizontalSliderFixed.BorderRight  = 5;
		HorizontalSliderFixed.Rotation  = 0f;
		HorizontalSliderFixed.HandleClick  = false;
		AddElement(HorizontalSliderFixed);
		
		HTMLContent = new   HTMLContent (this);
		HTMLContent.ElementName  = "HTMLContent";
		HTMLContent.Rect  = new   Rect (-0.1027029f, 56.75691f, 100.1001f, 17f);
		HTMLContent.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text  = string.Empty;
		HTMLContent.Color  = new   Color (1f, 1f, 1f, 1f);
		HTMLContent.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		HTMLContent.HtmlText  = string.Empty;
		HTMLContent.Rotation  = 0f;
		HTMLContent.HandleClick  = true;
		AddElement(HTMLContent);

		#endregion
	}
} // class ShroomsDealerAddGoldCanvas
