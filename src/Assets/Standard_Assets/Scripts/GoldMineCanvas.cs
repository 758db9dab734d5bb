/*
 * Builds a 550 by 350 canvas with a full-size background texture and a small template rectangle.
 * Both are created and added when the constructor calls Init.
 */
using UnityEngine;
using IxtaFen;

public partial class GoldMineCanvas : IxtaFen.Canvas
{
    public DrawTextureGraphics DrawTexture;
    public DesignRect DesignRectTemplate;

    public GoldMineCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 550f, 350f);
        this.CanvasName = "GoldMine";

        this.DrawTexture = new DrawTextureGraphics(this);
        this.DrawTexture.ElementName = "DrawTexture";
        this.DrawTexture.Rect = new Rect(0f, 0f, 100f, 100f);
        this.DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = "DrawTexture";
        this.DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new Rect(394f, 128.5f, 550f, 350f);
        // The object returned by ResourceCache.Load is cast and assigned at once.
        // OnBackgroundTextureLoaded is also registered as the callback, with a null argument.
        this.DrawTexture.Texture = (Texture2D)ResourceCache.Load("gm_int_1", new ResourceCallback(new LoadCallback(this.OnBackgroundTextureLoaded), null));
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);

        this.DesignRectTemplate = new DesignRect(this);
        this.DesignRectTemplate.ElementName = "DesignRectTemplate";
        // Taken as percentages of the canvas, 9.090909 by 8.571428 gives a 50 by 30 template cell.
        this.DesignRectTemplate.Rect = new Rect(0f, 0f, 9.090909f, 8.571428f);
        this.DesignRectTemplate.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DesignRectTemplate.HandleClick = false;
        this.AddElement(this.DesignRectTemplate);
    }
}
