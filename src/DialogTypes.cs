using System;
using System.Collections;
using System.Collections.Generic;

// Common base of the things a dialog is opened with.
internal class DialogBase
{
}

// What the cost-table dialog is opened with: window id, title, building and the level to mark.
internal class DialogTraits : DialogBase
{
	internal int WindowId;
	internal string Title = string.Empty;
	internal BuildingType Building;
	internal int Level;
}

// A dialog waiting in ScreenBase's queue to be shown.
internal class DialogPolicyItem
{
	internal int id;
	internal DialogPolicy win;
	internal bool Replace;

	internal DialogPolicyItem(int id, DialogPolicy win, bool replace)
	{
		this.id = id;
		this.win = win;
		Replace = replace;
	}
}

// Sent with a dialog's close: whether the Back key closed it.
internal class CloseEventArgs : EventArgs
{
	internal bool Escape;

	internal CloseEventArgs(bool escape)
	{
		Escape = escape;
	}
}

// The arguments of World.ShowDialog in one object.
internal class DialogRequest
{
	internal string Title = string.Empty;
	internal string Message = string.Empty;
	internal string Hint = string.Empty;
	internal ArrayList Links;
	internal Dictionary<string, object> Parameters;
	internal DialogCallback Layout;
	internal SoundKind sound;
	internal object Tag;
	internal int Code;
	internal DialogWindowData Dialog;
}

// The news the server sends at login ("news": caption and text), shown once the game has loaded.
internal class Dialog
{
	private Dictionary<string, object> table;

	internal Dialog(Dictionary<string, object> table)
	{
		this.table = table;
	}

	/// <summary>
	/// A null table, a missing key and a null value all give an empty string, so callers never get
	/// null.
	/// </summary>
	private string Get(string key)
	{
		if (table != null && table.ContainsKey(key) && table[key] != null)
		{
			return table[key].ToString();
		}
		return string.Empty;
	}

	internal void Show()
	{
		string text = Get("text");
		// If there is no text, there is no news and nothing is shown, even when a caption was
		// sent.
		if (text == string.Empty)
		{
			return;
		}
		World.ShowDialog("ib_notice", Get("caption"), text, SoundKind.ui_message);
	}
}

internal static class DialogOptionsExtensions
{
	// The host callback under its obfuscated setter name.
	internal static void SetHost(this DialogOptions traits, DialogCallback host)
	{
		// The only way the shown code sets Host from outside DialogOptions.
		traits.Host = host;
	}
}
