/*
 * Builds the rating panel's fixed layout on an 800x480 canvas. It holds a window frame, a content
 * area, a page row (prev, page label, next) and three period buttons. Each element is created,
 * styled with StyleSkinManager, given a Rect in relative layout and then added with AddElement.
 * Canvas draws the elements in the order they are added, so the frame comes first.
 */
using IxtaFen;
using UnityEngine;

public class RatingPanel : IxtaFen.Canvas
{
	public WindowEx WindowEx;

	public DesignRect DesignRect;

	public Button Button_prev;

	public Label LabelPage;

	public Button Button_next;

	public Button Button_day;

	public Button Button_week;

	public Button Button_month;

	public RatingPanel()
	{
		// Init runs from the constructor, so every field is set once the panel exists. Calling
		// Init again would add a second set of elements, because AddElement only appends.
		Init();
	}

	public void Init()
	{
		// AddElement works out each element's ParentRect from this rect (through LayoutRect). That
		// is why it is set before any element is added.
		Rect = new Rect(0f, 0f, 800f, 480f);
		CanvasName = "InformationBoardRating";

		WindowEx = new WindowEx(this);
		WindowEx.ElementName = "WindowEx";
		WindowEx.Rect = new Rect(35f, 14f, 62f, 10f);
		WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		WindowEx.Text = "WindowEx";
		WindowEx.Color = new Color(1f, 1f, 1f, 1f);
		WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", WindowEx.StyleBackground);
		WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", WindowEx.StyleFrame);
		WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle", WindowEx.StyleTitle);
		WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleButtonTabSmall", WindowEx.StyleButtons);
		WindowEx.TitleText = string.Empty;
		WindowEx.TitleWidth = 70f;
		WindowEx.TitleMarignY = -3.5f;
		WindowEx.ButtonPadding = 10f;
		WindowEx.ButtonSize = 10f;
		WindowEx.WinOverButtonsPxl = 10f;
		WindowEx.Rotation = 0f;
		WindowEx.TabStyle = WindowEx.TabSide.Top;
		WindowEx.ShowTitle = false;
		WindowEx.ParentRect = new Rect(0f, 0f, 800f, 480f);
		WindowEx.HandleClick = false;
		AddElement(WindowEx);

		DesignRect = new DesignRect(this);
		DesignRect.ElementName = "DesignRect";
		// The content area starts at y 24, right under the frame's 14 + 10. It ends at 84, just
		// above the page row at y 86.
		DesignRect.Rect = new Rect(35f, 24f, 62f, 60f);
		DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		DesignRect.HandleClick = false;
		AddElement(DesignRect);

		Button_prev = new Button(this);
		Button_prev.ElementName = "Button_prev";
		// The page row spans the frame's width: prev covers 35–47, the label 48–84 and next 85–97,
		// and 35 + 62 = 97.
		Button_prev.Rect = new Rect(35f, 86f, 12f, 9f);
		Button_prev.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_prev.Color = new Color(1f, 1f, 1f, 1f);
		Button_prev.AudioClipName = "ui_click";
		Button_prev.Rotation = 0f;
		Button_prev.Style = StyleSkinManager.GetStyle("button", Button_prev.Style);
		Button_prev.Text = "<";
		Button_prev.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_prev.HandleClick = false;
		AddElement(Button_prev);

		LabelPage = new Label(this);
		LabelPage.ElementName = "LabelPage";
		LabelPage.Rect = new Rect(48f, 86f, 36f, 9f);
		LabelPage.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		LabelPage.Text = string.Empty;
		LabelPage.Color = new Color(1f, 1f, 1f, 1f);
		LabelPage.TextColor = new Color(1f, 1f, 1f, 1f);
		LabelPage.Alignment = TextAnchor.MiddleCenter;
		LabelPage.Rotation = 0f;
		LabelPage.Style = StyleSkinManager.GetStyle("label", LabelPage.Style);
		LabelPage.ParentRect = new Rect(0f, 0f, 800f, 480f);
		// LabelPage is the only element in this panel built with HandleClick set to true.
		LabelPage.HandleClick = true;
		AddElement(LabelPage);

		Button_next = new Button(this);
		Button_next.ElementName = "Button_next";
		Button_next.Rect = new Rect(85f, 86f, 12f, 9f);
		Button_next.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		Button_next.Color = new Color(1f, 1f, 1f, 1f);
		Button_next.AudioClipName = "ui_click";
		Button_next.Rotation = 0f;
		Button_next.Style = StyleSkinManager.GetStyle("button", Button_next.Style);
		Button_next.Text = ">";
		Button_next.ParentRect = new Rect(0f, 0f, 800f, 480f);
		Button_next.HandleClick = false;
		AddElement(Button_next);

		// The period buttons sit at x 3–31, left of the frame at 35. Their tops are at 24, 36 and
		// 48, so each 10-high button leaves a 2-unit gap.
		Button_day = AddPeriodButton("Button_day", 24f, ClientTextId.LBL_DAY);
		Button_week = AddPeriodButton("Button_week", 36f, ClientTextId.LBL_WEEK);
		Button_month = AddPeriodButton("Button_month", 48f, ClientTextId.LBL_MONTH);
	}

	// A button of the rating's period (wins and gold are counted by day, week or month).
	private Button AddPeriodButton(string name, float y, ClientTextId text)
	{
		// Unlike prev and next, this button gets no Color or Rotation. It keeps the Button
		// defaults for those.
		Button button = new Button(this);
		button.ElementName = name;
		button.Rect = new Rect(3f, y, 28f, 10f);
		button.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		button.AudioClipName = "ui_click";
		button.Style = StyleSkinManager.GetStyle("button", button.Style);
		// The text is looked up once, here. An id with neither a locale line nor a DefaultString
		// gives an empty label.
		button.Text = Locale.GetText(text);
		button.ParentRect = new Rect(0f, 0f, 800f, 480f);
		button.HandleClick = false;
		AddElement(button);
		return button;
	}
}
