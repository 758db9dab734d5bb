/*
 * Builds an 800 by 480 loading canvas whose only element is a full-canvas texture named
 * "splashscr", drawn with ScaleToFit. The constructor runs Init once.
 */
using IxtaFen;
using UnityEngine;

public partial class LoaderCanvas : IxtaFen.Canvas
{
	public DrawTexture DrawTexture;

	public LoaderCanvas()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "Loader";

		DrawTexture = new DrawTexture(this);
		DrawTexture.ElementName = "DrawTexture";
		DrawTexture.Rect = new Rect(0f, 0f, 100f, 100f);
		DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
		DrawTexture.ParentRect = new Rect(366.5f, 237f, 800f, 480f);
		// The texture is requested with OnDrawTextureLoaded as the callback and a null extra
		// argument. Whatever Load returns is cast to Texture2D right away.
		ResourceCallback callback = new ResourceCallback(new LoadCallback(OnDrawTextureLoaded), null);
		DrawTexture.Texture = (Texture2D)ResourceCache.Load("splashscr", callback);
		DrawTexture.ScaleMode = ScaleMode.ScaleToFit;
		DrawTexture.Rotation = 0f;
		DrawTexture.HandleClick = false;
		AddElement(DrawTexture);
	}
}
