/*
 * Builds a 370 by 355 canvas: an image at the top, a localized text label, an HTML block and a
 * slider with MaxValue 2, each created, set up and then registered with AddElement. The
 * constructor runs Init, so every element exists and is attached once the object is built.
 * Textures come from ResourceCache, each load carrying a callback on a method of this partial
 * class. All four elements are public fields, so other code can read the slider or fill the HTML
 * block.
 */
using System.Runtime.CompilerServices;
using IxtaFen;
using UnityEngine;

public partial class ShroomsDealerAddMarketCanvas : IxtaFen.Canvas
{
    public ShroomsDealerAddMarketCanvas()
    {
        this.Init();
    }

    /// <summary>
    /// Calling Init again creates new elements and adds them as well, and the fields then refer
    /// only to the newest ones.
    /// </summary>
    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 370f, 355f);
        this.CanvasName = "ShroomsDealerAddMarket";
        this.DrawTexture = new DrawTextureGraphics(this);
        this.DrawTexture.ElementName = "DrawTexture";
        // Relative rects use a scale on which the full-width slider below is about 100 wide: x
        // 36.89 plus half of width 23.78 gives a center near 48.8, so the image sits close to the
        // middle.
        this.DrawTexture.Rect = new Rect(36.89189f, 4.5831f, 23.78378f, 29.29577f);
        this.DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = "DrawTexture";
        this.DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback drawTextureCallback = new ResourceCallback(new LoadCallback(this.OnDrawTextureLoaded), null);
        // The callback goes to Load together with the name, and the return value is cast straight
        // to Texture2D, so a result of another type throws InvalidCastException here while null
        // passes through.
        this.DrawTexture.Texture = (Texture2D)ResourceCache.Load("ib_shr_find", drawTextureCallback);
        this.DrawTexture.Rotation = 0f;
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);
        this.Label = new IxtaFen.Label(this);
        this.Label.ElementName = "Label";
        this.Label.Rect = new Rect(2.267567f, 39.13945f, 95.30006f, 14.5f);
        this.Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.Label.Text = "Чем больше покупаешь, тем меньше платишь за единицу, друг мой.";
        this.Label.Color = new Color(1f, 1f, 1f, 1f);
        this.Label.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.Label.TextColor = new Color(1f, 1f, 1f, 1f);
        this.Label.Alignment = TextAnchor.MiddleCenter;
        this.Label.LocaleID = ClientTextId.LBL_DEALER_ADD_SHROOMS_BUY;
        this.Label.Rotation = 0f;
        this.Label.Style = StyleSkinManager.GetStyle("label", this.Label.Style);
        this.Label.HandleClick = true;
        this.AddElement(this.Label);
        this.HorizontalSliderFixed = new HorizontalSliderFixed(this);
        this.HorizontalSliderFixed.ElementName = "HorizontalSliderFixed";
        // x -0.1027 with width 100.1002 makes the slider span the whole relative width, just past
        // both edges.
        this.HorizontalSliderFixed.Rect = new Rect(-0.1027029f, 76.08016f, 100.1002f, 11f);
        this.HorizontalSliderFixed.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HorizontalSliderFixed.Text = "HorizontalSliderFixed";
        this.HorizontalSliderFixed.Color = new Color(1f, 1f, 1f, 1f);
        this.HorizontalSliderFixed.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback sliderTextureCallback = new ResourceCallback(new LoadCallback(this.OnSliderTextureLoaded), null);
        this.HorizontalSliderFixed.Texture = (Texture2D)ResourceCache.Load("scroll_guard_2", sliderTextureCallback);
        this.HorizontalSliderFixed.StylePopup = StyleSkinManager.GetStyle("boxinfbaloon", this.HorizontalSliderFixed.StylePopup);
        ResourceCallback sliderThumbCallback = new ResourceCallback(new LoadCallback(this.OnSliderThumbTextureLoaded), null);
        this.HorizontalSliderFixed.TextureThumb = (Texture2D)ResourceCache.Load("scroll_guard_1", sliderThumbCallback);
        // Value starts at 0 and MaxValue is 2, so code reading Value should expect numbers from 0
        // to 2.
        this.HorizontalSliderFixed.Value = 0;
        this.HorizontalSliderFixed.MaxValue = 2;
        this.HorizontalSliderFixed.ScaleMode = ScaleMode.ScaleToFit;
        this.HorizontalSliderFixed.BorderTop = 5;
        this.HorizontalSliderFixed.BorderBottom = 5;
        this.HorizontalSliderFixed.BorderLeft = 5;
        this.HorizontalSliderFixed.BorderRight = 5;
        this.HorizontalSliderFixed.Rotation = 0f;
        this.HorizontalSliderFixed.HandleClick = false;
        this.AddElement(this.HorizontalSliderFixed);
        // HTMLContent is added after the slider but placed above it: its rect runs from y 56.76 to
        // 73.76, between the label ending at 53.64 (39.14 + 14.5) and the slider starting at
        // 76.08.
        this.HTMLContent = new HTMLContent(this);
        this.HTMLContent.ElementName = "HTMLContent";
        this.HTMLContent.Rect = new Rect(-0.1027029f, 56.75691f, 100.1001f, 17f);
        this.HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HTMLContent.Text = string.Empty;
        this.HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
        this.HTMLContent.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.HTMLContent.HtmlText = string.Empty;
        this.HTMLContent.Rotation = 0f;
        this.HTMLContent.HandleClick = true;
        this.AddElement(this.HTMLContent);
    }

    public DrawTextureGraphics DrawTexture;

    public IxtaFen.Label Label;

    public HorizontalSliderFixed HorizontalSliderFixed;

    public HTMLContent HTMLContent;
}
