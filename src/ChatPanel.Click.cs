using IxtaFen;

partial class ChatPanel
{
	/// <summary>A button in a row of the side list was pressed: the panel's click handler gets it.</summary>
	private void BtnClikEvent(object sender, ElementEventArgs e)
	{
		// With no handler set, the click is dropped.
		if (clickHandler != null)
		{
			clickHandler(sender, e);
		}
	}
}
