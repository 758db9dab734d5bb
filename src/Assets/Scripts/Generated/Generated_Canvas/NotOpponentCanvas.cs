/*
 * Builds a 270×320 canvas with three elements: a texture from the resource cache, an arena-styled
 * WindowEx with an empty title, and an HTMLContent area that starts empty. Init, run by the
 * constructor, configures each element and registers it with AddElement in that order. All three
 * share one ParentRect whose size matches the canvas.
 */
using UnityEngine;
using eTopLeftPoint = IxtaFen.Canvas.ePositionPoint;

public partial class NotOpponentCanvas : IxtaFen.Canvas
{
	public IxtaFen.DrawTexture DrawTexture;
	public IxtaFen.WindowEx WindowEx;
	public IxtaFen.HTMLContent HTMLContent;

	public NotOpponentCanvas ()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0,0,270,320);
		CanvasName = "NotOpponent";
		Description = "не найден оппонент";

		DrawTexture = new IxtaFen.DrawTexture(this);
		DrawTexture.ElementName = "DrawTexture";
		DrawTexture.Rect = new Rect(43.14815f, 10.05609f, 12.59259f, 90.3125f);
		DrawTexture.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		DrawTexture.Text = "DrawTexture";
		DrawTexture.Color = new Color(1,1,1,1);
		DrawTexture.ParentRect = new Rect(541f, 183f, 270, 320);
		// OnArenaStickTextureLoaded goes in as the load callback, with null as the second
		// argument. The value Load returns is cast straight to Texture2D, so it must be a
		// Texture2D or null, or the cast throws.
		ResourceCallback arenaStickCallback = new ResourceCallback(new LoadCallback(OnArenaStickTextureLoaded), null);
			DrawTexture.Texture = (Texture2D)ResourceCache.Load("stick_arena", arenaStickCallback);
			DrawTexture.ScaleMode = ScaleMode.ScaleToFit;
			DrawTexture.Rotation = 0;
			DrawTexture.HandleClick = false;
		AddElement(DrawTexture);

		WindowEx = new IxtaFen.WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		// WindowEx spans x 7.59 to 92.39 and y 20.94 to 59.44. HTMLContent, at 10.4,24.87 with
		// size 78.9×32.4, ends at 89.3, 57.27, so it stays inside the window.
		WindowEx.Rect = new Rect(7.592593f, 20.9375f, 84.80014f, 38.5f);
		WindowEx.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1,1,1,1);
		WindowEx.ParentRect = new Rect(541f, 183f, 270, 320);
			WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowArenaBg",WindowEx.StyleBackground);
			WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowArenaFrame",WindowEx.StyleFrame);
			WindowEx.StyleButtons = StyleSkinManager.GetStyle("button",WindowEx.StyleButtons);
			WindowEx.TitleText = string.Empty;
			WindowEx.ShowTitle = true;
			WindowEx.TitleWidth = 50.0f;
			WindowEx.TitleMarignY = 0.0f;
			WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None;
			WindowEx.ButtonPadding = 10.0f;
			WindowEx.ButtonSize = 10.0f;
			WindowEx.WinOverButtonsPxl = 10.0f;
			WindowEx.Rotation = 0;
			WindowEx.HandleClick = false;
		AddElement(WindowEx);

		HTMLContent = new IxtaFen.HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(10.4f, 24.87f, 78.9f, 32.4f);
		HTMLContent.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = "HTMLContent";
		HTMLContent.Color = new Color(1,1,1,1);
		HTMLContent.ParentRect = new Rect(541f, 183f, 270, 320);
			HTMLContent.HtmlText = string.Empty;
			HTMLContent.Rotation = 0;
			HTMLContent.HandleClick = false;
		AddElement(HTMLContent);
	}
}
