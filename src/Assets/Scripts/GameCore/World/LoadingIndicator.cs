using System.Collections.Generic;

// World's loading state: named things that are loading (a screen, a packet, the skin...); while any is, the spinner shows.
internal class LoadingIndicator
{
	/// <summary>
	/// A set: a name added twice needs one removal, and removing an unknown name does nothing.
	/// </summary>
	private HashSet<string> loading = new HashSet<string>();
	private LoadingSpinner spinner;

	internal void SetLoading(string name, bool on)
	{
		if (on)
		{
			loading.Add(name);
		}
		else
		{
			loading.Remove(name);
		}
	}

	internal void SetFlag(string name, bool on)
	{
		SetLoading(name, on);
	}

	internal bool IsVisible()
	{
		return loading.Count > 0;
	}

	internal void Draw()
	{
		if (!IsVisible())
		{
			return;
		}
		if (spinner == null)
		{
			// Made on the first visible draw and kept after that.
			spinner = new LoadingSpinner();
		}
		spinner.Draw();
	}
}

// What the login dialog was doing when the data arrived (World.OnLoginCompleted resets it).
internal enum LoginState
{
	invalid
}
