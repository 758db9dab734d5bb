/*
 * Builds a 270 by 320 canvas with an image loaded from "ib_shr_cave" above a label that has empty
 * Text and LocaleID DLG_SHROOM_BEFORE_MINING. The constructor runs Init, which creates both
 * elements and adds them with AddElement. The texture and font loads each carry a callback on a
 * method of this partial class.
 */
using System.Runtime.CompilerServices;
using IxtaFen;
using UnityEngine;

public partial class ShroomsMineWelcomeCanvas : IxtaFen.Canvas
{
    public ShroomsMineWelcomeCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 270f, 320f);
        this.CanvasName = "ShroomsMineWellcome";
        this.Label = new IxtaFen.Label(this);
        this.Label.ElementName = "Label";
        // The label covers y 34.38 to 93.38, below the image ending at 31.63, although it is added
        // first. With empty Text, LocaleID is the only text value set for it here.
        this.Label.Rect = new Rect(7.222222f, 34.375f, 85.1001f, 59f);
        this.Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.Label.Text = string.Empty;
        this.Label.Color = new Color(1f, 1f, 1f, 1f);
        this.Label.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        ResourceCallback labelFontCallback = new ResourceCallback(new LoadCallback(this.OnLabelFontLoaded), null);
        this.Label.Font = (Font)ResourceCache.Load("font_6", labelFontCallback);
        this.Label.TextColor = new Color(1f, 1f, 1f, 1f);
        this.Label.Alignment = TextAnchor.MiddleCenter;
        this.Label.LocaleID = ClientTextId.DLG_SHROOM_BEFORE_MINING;
        this.Label.Rotation = 0f;
        this.Label.Style = StyleSkinManager.GetStyle("label", this.Label.Style);
        this.Label.HandleClick = true;
        this.AddElement(this.Label);
        this.DrawTexture = new DrawTextureGraphics(this);
        this.DrawTexture.ElementName = "DrawTexture";
        // The image spans x 32.96 to 62.46, putting its center at 47.7, near the middle.
        this.DrawTexture.Rect = new Rect(32.96296f, 3.125f, 29.50003f, 28.5f);
        this.DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = "DrawTexture";
        this.DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        ResourceCallback drawTextureCallback = new ResourceCallback(new LoadCallback(this.OnDrawTextureLoaded), null);
        this.DrawTexture.Texture = (Texture2D)ResourceCache.Load("ib_shr_cave", drawTextureCallback);
        this.DrawTexture.Rotation = 0f;
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);
    }

    public IxtaFen.Label Label;

    public DrawTextureGraphics DrawTexture;
}
