/*
 * Builds a fixed 370 × 355 canvas whose whole layout is set up in Init, which the constructor runs
 * once. From top to bottom it holds a message label, an HTMLContent area, a horizontal slider, and
 * then two framed payment buttons side by side, each with a caption label beneath it. Every
 * element is created with this canvas as owner, given a name, a Relative-mode rect, colours and
 * styles, and then registered with AddElement. Textures are requested from ResourceCache by
 * resource name, each with its own load callback, and the public fields keep a reference to every
 * created element.
 */
using IxtaFen;
using UnityEngine;

//------------------------------------------------------------------------------------------------
public partial class ShroomsDealerAddCanvas : Canvas
{
	//------------------------
	// Graphics Elements 
	//------------------------
	public Label Label;
	public HorizontalSliderFixed HorizontalSliderFixed;
	public HTMLContent HTMLContent;
	/// <summary>
	/// Box and SecondBox are the frames behind ButtonTextureEx and SecondPaymentButton; the rects
	/// set in Init place each button fully inside its frame.
	/// </summary>
	public Box Box;
	public Box SecondBox;
	public ButtonTextureEx ButtonTextureEx;
	public ButtonTextureEx SecondPaymentButton;
	/// <summary>
	/// FirstButtonLabel and SecondButtonLabel both start with the text "Label" and sit under the
	/// first and second payment button.
	/// </summary>
	public Label FirstButtonLabel;
	public Label SecondButtonLabel;
	
	public ShroomsDealerAddCanvas ()
	{
		// Calling Init here means a newly constructed canvas already has every element built and
		// registered.
		Init ();
	}
		
	//--------------------------------
	//  Init Methods
	//--------------------------------
	public void Init ()
	{
		#region Element Creation


		// Init assigns a fresh element to every field and registers each one with AddElement, so a
		// second call replaces the field references and adds a second set of elements.
		Rect = new   Rect (0f, 0f, 370f, 355f);
		CanvasName = "ShroomsDealerAdd";
		
		Label = new   Label (this);
		Label.ElementName  = "Label";
		Label.Rect  = new   Rect (2.537842f, 2.238047f, 95.30006f, 14.5f);
		Label.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		Label.Text  = "Чем больше покупаешь, тем меньше платишь за единицу, друг мой.";
		Label.Color  = new   Color (1f, 1f, 1f, 1f);
		// The 370 × 355 width and height of every ParentRect in this method equal the canvas Rect
		// size set above, but the ParentRect origin is 532, 244.5 rather than 0, 0.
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
		// The slider spans x from -0.10 to 100.0 (-0.102704 + 100.1002), the same span as
		// HTMLContent. At y 39.46 it sits just below HTMLContent, which ends at 19.57 + 17 =
		// 36.57.
		HorizontalSliderFixed.Rect  = new   Rect (-0.102704f, 39.46045f, 100.1002f, 11f);
		HorizontalSliderFixed.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		HorizontalSliderFixed.Text  = "HorizontalSliderFixed";
		HorizontalSliderFixed.Color  = new   Color (1f, 1f, 1f, 1f);
		HorizontalSliderFixed.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		ResourceCallback sliderTextureCallback = new ResourceCallback (new LoadCallback (OnSliderTextureLoaded), null);
		// Because the cast goes through object, Load must return a Texture2D or null here; any
		// other type throws InvalidCastException when Init runs.
		HorizontalSliderFixed.Texture  = (Texture2D)(object)ResourceCache.Load ("scroll_guard_2", sliderTextureCallback);
		HorizontalSliderFixed.StylePopup  = StyleSkinManager.GetStyle("boxinfbaloon", HorizontalSliderFixed.StylePopup );
		ResourceCallback sliderThumbCallback = new ResourceCallback (new LoadCallback (OnSliderThumbLoaded), null);
		HorizontalSliderFixed.TextureThumb  = (Texture2D)(object)ResourceCache.Load ("scroll_guard_1", sliderThumbCallback);
		// The start Value of 0, the MaxValue of 2, the textures and the borders match the slider
		// on ShroomsDealerAddGoldCanvas.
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
		HTMLContent.Rect  = new   Rect (-0.102704f, 19.57381f, 100.1001f, 17f);
		HTMLContent.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text  = string.Empty;
		HTMLContent.Color  = new   Color (1f, 1f, 1f, 1f);
		HTMLContent.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		HTMLContent.HtmlText  = string.Empty;
		HTMLContent.Rotation  = 0f;
		HTMLContent.HandleClick  = true;
		AddElement(HTMLContent);
		
		Box = new   Box (this);
		Box.ElementName  = "Box";
		// Box covers x 3.26 to 49.26 and y 53 to 96. SecondBox starts at 50.92, which leaves a gap
		// of about 1.66 between the two 46-wide frames.
		Box.Rect  = new   Rect (3.256758f, 53f, 46f, 43f);
		Box.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		Box.Text  = string.Empty;
		Box.Color  = new   Color (1f, 1f, 1f, 1f);
		Box.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		Box.Rotation  = 0f;
		Box.Style  = StyleSkinManager.GetStyle("labelwinbackground", Box.Style );
		Box.HandleClick  = false;
		AddElement(Box);
		
		SecondBox = new   Box (this);
		SecondBox.ElementName  = "Box_1";
		SecondBox.Rect  = new   Rect (50.91621f, 53f, 46f, 43f);
		SecondBox.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		SecondBox.Text  = string.Empty;
		SecondBox.Color  = new   Color (1f, 1f, 1f, 1f);
		SecondBox.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		SecondBox.Rotation  = 0f;
		SecondBox.Style  = StyleSkinManager.GetStyle("labelwinbackground", SecondBox.Style );
		SecondBox.HandleClick  = false;
		AddElement(SecondBox);
		
		ButtonTextureEx = new   ButtonTextureEx (this);
		ButtonTextureEx.ElementName  = "ButtonTextureEx";
		// The button spans x 13.71 to 38.57, inside Box's 3.26 to 49.26, and y 56.33 to 82.25,
		// inside Box's 53 to 96.
		ButtonTextureEx.Rect  = new   Rect (13.70811f, 56.32954f, 24.86486f, 25.91549f);
		ButtonTextureEx.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		ButtonTextureEx.Text  = string.Empty;
		ButtonTextureEx.Color  = new   Color (1f, 1f, 1f, 1f);
		ButtonTextureEx.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		ButtonTextureEx.AudioClipName  = "ui_click";
		ButtonTextureEx.LabelColor  = new   Color (1f, 1f, 1f, 1f);
		ButtonTextureEx.HandleClick  = false;
		ButtonTextureEx.ScaleMode  =   ScaleMode.ScaleToFit;
		ResourceCallback paymentActiveCallback = new ResourceCallback (new LoadCallback (OnPaymentActiveLoaded), null);
		// The active and hover states are given the same resource name, while the normal and
		// disabled states each load their own.
		ButtonTextureEx.TextureActive  = (Texture2D)(object)ResourceCache.Load ("pay_goo_ov", paymentActiveCallback);
		ResourceCallback paymentHoverCallback = new ResourceCallback (new LoadCallback (OnPaymentHoverLoaded), null);
		ButtonTextureEx.TextureHover  = (Texture2D)(object)ResourceCache.Load ("pay_goo_ov", paymentHoverCallback);
		ResourceCallback paymentNormalCallback = new ResourceCallback (new LoadCallback (OnPaymentNormalLoaded), null);
		ButtonTextureEx.TextureNormal  = (Texture2D)(object)ResourceCache.Load ("pay_goo_on", paymentNormalCallback);
		ResourceCallback paymentDisableCallback = new ResourceCallback (new LoadCallback (OnPaymentDisableLoaded), null);
		ButtonTextureEx.TextureDisable  = (Texture2D)(object)ResourceCache.Load ("pay_goo_di", paymentDisableCallback);
		ButtonTextureEx.Rotation  = 0f;
		AddElement(ButtonTextureEx);
		
		SecondPaymentButton = new   ButtonTextureEx (this);
		SecondPaymentButton.ElementName  = "ButtonTextureEx_1";
		// The y of 56.05 is slightly above the first button's 56.33. The x span of 61.37 to 86.23
		// keeps this button inside SecondBox's 50.92 to 96.92.
		SecondPaymentButton.Rect  = new   Rect (61.36756f, 56.04785f, 24.86486f, 25.91549f);
		SecondPaymentButton.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		SecondPaymentButton.Text  = string.Empty;
		SecondPaymentButton.Color  = new   Color (1f, 1f, 1f, 1f);
		SecondPaymentButton.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		SecondPaymentButton.AudioClipName  = "ui_click";
		SecondPaymentButton.LabelColor  = new   Color (1f, 1f, 1f, 1f);
		SecondPaymentButton.HandleClick  = false;
		SecondPaymentButton.ScaleMode  =   ScaleMode.ScaleToFit;
		ResourceCallback secondPaymentActiveCallback = new ResourceCallback (new LoadCallback (OnSecondPaymentActiveLoaded), null);
		// As on the first button, the active and hover textures share one resource name and the
		// normal and disabled textures use separate ones.
		SecondPaymentButton.TextureActive  = (Texture2D)(object)ResourceCache.Load ("pay_oth_ov", secondPaymentActiveCallback);
		ResourceCallback secondPaymentHoverCallback = new ResourceCallback (new LoadCallback (OnSecondPaymentHoverLoaded), null);
		SecondPaymentButton.TextureHover  = (Texture2D)(object)ResourceCache.Load ("pay_oth_ov", secondPaymentHoverCallback);
		ResourceCallback secondPaymentNormalCallback = new ResourceCallback (new LoadCallback (OnSecondPaymentNormalLoaded), null);
		SecondPaymentButton.TextureNormal  = (Texture2D)(object)ResourceCache.Load ("pay_oth_on", secondPaymentNormalCallback);
		ResourceCallback secondPaymentDisableCallback = new ResourceCallback (new LoadCallback (OnSecondPaymentDisableLoaded), null);
		SecondPaymentButton.TextureDisable  = (Texture2D)(object)ResourceCache.Load ("pay_oth_di", secondPaymentDisableCallback);
		SecondPaymentButton.Rotation  = 0f;
		AddElement(SecondPaymentButton);
		
		FirstButtonLabel = new   Label (this);
		FirstButtonLabel.ElementName  = "Label_1";
		// A y of 85.04 places this caption below the button, which ends at 82.25, and its bottom
		// at 94.04 stays within Box's bottom at 96.
		FirstButtonLabel.Rect  = new   Rect (6.10811f, 85.03664f, 40.39993f, 9f);
		FirstButtonLabel.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		FirstButtonLabel.Text  = "Label";
		FirstButtonLabel.Color  = new   Color (1f, 1f, 1f, 1f);
		FirstButtonLabel.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		FirstButtonLabel.TextColor  = new   Color (1f, 1f, 1f, 1f);
		FirstButtonLabel.Alignment  =   TextAnchor.MiddleCenter;
		FirstButtonLabel.Rotation  = 0f;
		FirstButtonLabel.Style  = StyleSkinManager.GetStyle("label", FirstButtonLabel.Style );
		FirstButtonLabel.HandleClick  = true;
		AddElement(FirstButtonLabel);
		
		SecondButtonLabel = new   Label (this);
		SecondButtonLabel.ElementName  = "Label_2";
		// Its y of 84.52 and height of 9.5 differ slightly from FirstButtonLabel's 85.04 and 9,
		// yet both captions end near 94.0 (84.52 + 9.5 = 94.02).
		SecondButtonLabel.Rect  = new   Rect (53.70409f, 84.52468f, 40.39994f, 9.5f);
		SecondButtonLabel.LayoutMode  =   ElementBase.ElementLayoutMode.Relative;
		SecondButtonLabel.Text  = "Label";
		SecondButtonLabel.Color  = new   Color (1f, 1f, 1f, 1f);
		SecondButtonLabel.ParentRect  = new   Rect (532f, 244.5f, 370f, 355f);
		SecondButtonLabel.TextColor  = new   Color (1f, 1f, 1f, 1f);
		SecondButtonLabel.Alignment  =   TextAnchor.MiddleCenter;
		SecondButtonLabel.Rotation  = 0f;
		SecondButtonLabel.Style  = StyleSkinManager.GetStyle("label", SecondButtonLabel.Style );
		SecondButtonLabel.HandleClick  = true;
		AddElement(SecondButtonLabel);

		#endregion
	}
} // class ShroomsDealerAddCanvas
