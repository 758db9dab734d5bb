using System.Collections.Generic;

internal partial class ErrorHandlerAction
{
	/// <summary>Opens the dialog window that explains the error, with the values its text shows.</summary>
	private void ShowErrorDialog(Dictionary<string, object> table)
	{
		Dictionary<string, object> dic = new Dictionary<string, object>();
		int windowId = GetErrorTextId(errorId, ref dic, table);
		// Zero and minus one both mean no dialog is opened. Zero is returned for codes with no
		// text, minus one for codes not listed.
		if (windowId <= 0)
		{
			return;
		}
		DialogOptions traits = new DialogOptions();
		traits.WindowId = windowId;
		if (dic.Count > 0)
		{
			traits.UseHtmlParams = true;
			traits.HtmlParams = dic;
		}
		traits.Host = new DialogCallback(OnClose);
		// OnClose clears this flag again when any button closes the window.
		isDialogOpen = true;
		ScreenBase.OpenDialog(new DialogController(traits));
	}
}
