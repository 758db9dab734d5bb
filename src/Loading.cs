/*
 * Builds an 800×480 "Loading" canvas holding a single relative-layout DrawTexture that shows the
 * "splashscr" image. The texture is requested from ResourceCache in Init and replaced by
 * OnSplashLoaded once the load completes.
 */
using UnityEngine;
using System;
using IxtaFen;

public class Loading : Canvas
{
    public DrawTexture DrawTexture;

    public Loading()
    {
        // The constructor builds the elements immediately, so a new instance is ready to draw.
        Init();
    }

    public void Init()
    {
        Rect = new Rect(0, 0, 800, 480);
        CanvasName = "Loading";
        DrawTexture = new DrawTexture(this);
        DrawTexture.ElementName = "DrawTexture";
        DrawTexture.Rect = new Rect(0, 0, 100, 100);
        DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture.Text = "DrawTexture";
        DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture.ParentRect = new Rect(425, 237, 800, 480);
        // Takes whatever Load returns now; the callback assigns the loaded texture when it
        // arrives.
        DrawTexture.Texture = (Texture2D)ResourceCache.Load("splashscr" , new ResourceCallback(OnSplashLoaded , null) );
        DrawTexture.ScaleMode = UnityEngine.ScaleMode.ScaleToFit;
        DrawTexture.Rotation = 0;
        DrawTexture.HandleClick = false;
        AddElement(DrawTexture);
    }

    private void OnSplashLoaded(UnityEngine.Object assign , ResourceCallback wd){
        this.DrawTexture.Texture = (Texture2D)assign;
    }



}
