/*
 * Builds an 800×480 error dialog canvas from three elements: a shadowed Window, a framed WindowEx
 * titled "Error", and an HTMLContent area whose HtmlText starts empty. The constructor runs Init,
 * which sets each element's rect, style and flags and registers it with AddElement. Every element
 * gets the same ParentRect, and its size matches the canvas Rect.
 */
using UnityEngine;
using eTopLeftPoint = IxtaFen.Canvas.ePositionPoint;

public class ErrorDialog : IxtaFen.Canvas
{
	public IxtaFen.Window Window;
	public IxtaFen.WindowEx WindowEx;
	public IxtaFen.HTMLContent HTMLContent;

	public ErrorDialog ()
	{
		Init();
	}

	/// <summary>
	/// Returns null here; a subclass can override it to expose a button element.
	/// </summary>
	public virtual IxtaFen.ElementBase GetButton()
	{
		return null;
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// Creates new elements and calls AddElement each time, so a second call registers a further
	/// set and repoints the fields to it.
	/// </summary>
	public void Init()
	{
		Rect = new Rect(0,0,800,480);
		CanvasName = "DialogWindow";

		Window = new IxtaFen.Window(this);
		Window.ElementName = "Window";
		// 0,0,100,100 spans the whole 0–100 range that the other Relative rects use. HTMLContent
		// ends at 80.03, 71.33, inside WindowEx, which ends at 85, 80.
		Window.Rect = new Rect(0,0,100,100);
		Window.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		Window.Text = string.Empty;
		Window.Color = new Color(1,1,1,1);
		Window.ParentRect = new Rect(269f, 63.5f, 800, 480);
			Window.Style = StyleSkinManager.GetStyle("WindowShadowBg",Window.Style);
			Window.HandleClick = true;
		AddElement(Window);

		WindowEx = new IxtaFen.WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new Rect(15f, 20f, 70f, 60f);
		WindowEx.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = string.Empty;
		WindowEx.Color = new Color(1,1,1,1);
		WindowEx.ParentRect = new Rect(269f, 63.5f, 800, 480);
			WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground",WindowEx.StyleBackground);
			WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog",WindowEx.StyleFrame);
			WindowEx.StyleTitle = StyleSkinManager.GetStyle("WindowTitle",WindowEx.StyleTitle);
			WindowEx.StyleButtons = StyleSkinManager.GetStyle("button",WindowEx.StyleButtons);
			WindowEx.TitleText = "Error";
			WindowEx.ShowTitle = true;
			WindowEx.TitleWidth = 70.0f;
			WindowEx.TitleMarignY = -5.5f;
			WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None;
			WindowEx.ButtonPadding = 10.0f;
			WindowEx.ButtonSize = 10.0f;
			WindowEx.WinOverButtonsPxl = 10.0f;
			WindowEx.HandleClick = false;
		AddElement(WindowEx);

		HTMLContent = new IxtaFen.HTMLContent(this);
		HTMLContent.ElementName = "HTMLContent";
		HTMLContent.Rect = new Rect(20.125f, 30.83333f, 59.89999f, 40.5f);
		HTMLContent.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
		HTMLContent.Text = "HTMLContent";
		HTMLContent.Color = new Color(1,1,1,1);
		HTMLContent.ParentRect = new Rect(269f, 63.5f, 800, 480);
			HTMLContent.HtmlText = string.Empty;
			HTMLContent.HandleClick = true;
		AddElement(HTMLContent);
	}
}
