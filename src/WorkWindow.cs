using IxtaFen;
using UnityEngine;

/// <summary>The window the work screens (guard, cave, mine, quest) draw on the right of the scene: a frame, a content area for their panel canvas and up to two buttons.</summary>
internal class WorkWindow
{
	internal WindowEx Window;

	internal ButtonColored Button;

	internal ButtonColored Button_1;

	internal Rect ContentRect;

	/// <summary>Where the back button stands on the designer canvases (their DesignRectTemplate).</summary>
	internal static Rect BackRect
	{
		get
		{
			return new Rect(0f, 0f, World.BaseWindowRect.width * 0.09090909f, World.BaseWindowRect.height * 0.08571428f);
		}
	}

	internal WorkWindow(string title, ClientTextId text, ElementBase.ClickEventDelegate click, ClientTextId text_1, ElementBase.ClickEventDelegate click_1)
	{
		Rect b = World.BaseWindowRect;
		Rect rc = new Rect(b.width * 0.56f, b.height * 0.08f, b.width * 0.42f, b.height * 0.88f);
		Window = new WindowEx();
		Window.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		Window.Rect = rc;
		WindowsManager.SetWindowStyle(Window, WindowStyle.DecorFrame);
		Window.TitleText = title;
		Window.ShowTitle = true;
		ContentRect = new Rect(rc.x + rc.width * 0.05f, rc.y + rc.height * 0.08f, rc.width * 0.9f, rc.height * 0.74f);
		float w = rc.width * 0.4f;
		float h = rc.height * 0.11f;
		float y = rc.y + rc.height * 0.85f;
		if (click_1 == null)
		{
			Button = CreateButton(text, click, new Rect(rc.x + (rc.width - w) / 2f, y, w, h));
			return;
		}
		Button = CreateButton(text, click, new Rect(rc.x + rc.width * 0.07f, y, w, h));
		Button_1 = CreateButton(text_1, click_1, new Rect(rc.x + rc.width * 0.53f, y, w, h));
	}

	private static ButtonColored CreateButton(ClientTextId text, ElementBase.ClickEventDelegate click, Rect rc)
	{
		ButtonColored button = new ButtonColored();
		button.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		button.Rect = rc;
		button.LocaleID = text;
		button.ClickEvent = click;
		DialogButtonManager.SetButtonStyle(button, DialogButton.Ok);
		return button;
	}

	/// <summary>Asks a Yes/No question whose caption and text are the given locale strings.</summary>
	internal static void Ask(ClientTextId caption, ClientTextId text, DialogCallback answer)
	{
		World.ShowDialog("ib_notice", Locale.GetText(caption), Locale.GetText(text), new System.Collections.ArrayList() { DialogButton.Yes, DialogButton.No }, answer, SoundKind.ui_message, null);
	}

	internal void Draw()
	{
		Window.Draw();
		if (Button != null)
		{
			Button.Draw();
		}
		if (Button_1 != null)
		{
			Button_1.Draw();
		}
	}

	internal void Delete()
	{
		Window.Delete();
		if (Button != null)
		{
			Button.Delete();
		}
		if (Button_1 != null)
		{
			Button_1.Delete();
		}
	}
}
