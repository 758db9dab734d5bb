using System;
using System.Collections;
using System.Collections.Generic;

// An element a screen owns beside its canvas (Back button, Skip...), with an optional hook called when it is looked up.
internal class ScreenElement
{
	internal IxtaFen.ElementBase element;
	internal EventHandler evt;

	/// <summary>
	/// evt starts null until UpdateHandler is set. UpdateHandler only reads and writes that field.
	/// </summary>
	internal ScreenElement(IxtaFen.ElementBase element)
	{
		this.element = element;
	}

	internal EventHandler UpdateHandler
	{
		get { return evt; }
		set { evt = value; }
	}
}

// What the timed-links answer hands on: the pack links to load, their total size and the base url.
internal class ScreenLaunchEventArgs : EventArgs
{
	internal ArrayList m_links;
	internal int m_Size;
	internal string m_BaseUrl;
}

internal abstract partial class ScreenBase
{
	// Closes the top modal dialog (CloseDlg): the same path as a dialog's own close.
	internal void OnClose(int id, CloseEventArgs e)
	{
		// The cast sends the call to the EventArgs overload, so this method does not call itself.
		OnClose(id, (EventArgs)e);
	}

	// The help button: the screen's help text with its icon.
	private void OnHelp(object sender, IxtaFen.ElementEventArgs e)
	{
		// The linked help is passed on as its string form.
		this.HelpEx(this.GetScreenHelpIcon(), this.GetLinkedHelp().ToString());
	}
}

// The accessor forms (get_X) the decompiled callers use for ScreenBase's properties.
internal static class ScreenBaseAccessors
{
	internal static ScreenId get_ScreenID(this ScreenBase screen)
	{
		return screen.ScreenID;
	}

	internal static string get_ScreenIDStr(this ScreenBase screen)
	{
		return screen.ScreenIDStr;
	}

	extension(ScreenBase)
	{
		internal static Dictionary<int, DialogPolicy> get_DialogList()
		{
			return ScreenBase.DialogList;
		}

		internal static Queue<DialogPolicyItem> get_DialogListQueue()
		{
			return ScreenBase.DialogListQueue;
		}
	}
}
