/*
 * Builds a modal dialog over the whole base window that holds a relatively laid out HTML table,
 * then gives it a title and a single button that destroys the dialog.
 */
using IxtaFen;

// The half of CostTableDialogPolicy that builds its window: the level table and one Back button.
partial class CostTableDialogPolicy
{
	/// <summary>
	/// CreateDialog must run first, because ApplyTitle and InitButtons both use m_dialog.
	/// </summary>
	void CreateDialog()
	{
		m_dialog = new ColoredButtonCanvas();
		m_dialog.Rect = World.BaseWindowRect;
		m_dialog.Modal = true;
		table = new HTMLContentTable();
		table.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		table.ParentRect = World.BaseWindowRect;
		m_dialog.AddElement(table);
	}

	void ApplyTitle(string title)
	{
		m_dialog.WindowEx.TitleText = title;
		// An empty title hides the title bar.
		m_dialog.WindowEx.ShowTitle = title != string.Empty;
	}

	void InitButtons()
	{
		ButtonColored button = (ButtonColored)m_dialog.GetButton();
		button.Text = DialogController.GetButtonText(DialogButton.Back);
		button.HandleClick = true;
		SetButtonStyle(button, DialogButton.Back, DialogButtonManager.GetButtonStyle(DialogButton.Back));
		button.ClickEvent = delegate { Destroy(); };
	}
}
