using System;
using System.Collections;
using System.Collections.Generic;

// The resource packs to download before the game starts (World.LoadArchivedResources, LoadPack, ResourcesProc):
// their names and base url, the progress bar they fill, and which of them are in.
public class Bundle
{
	internal ArrayList ArchiveNames = new ArrayList();
	internal string BaseUrl = string.Empty;
	internal int TotalBytes;
	internal int TotalMb;
	internal float DownloadedMb;
	internal bool IsReloading;
	internal IxtaFen.ProgressBarColored ProgressBar;
	internal EventHandler LoadedHandler;
	private List<string> loaded = new List<string>();

	// A pack is in.
	internal void MarkLoaded(string name)
	{
		// Reports of the same pack more than once are kept as one.
		if (!loaded.Contains(name))
		{
			loaded.Add(name);
		}
	}

	// Whether every pack is in.
	internal bool AllLoaded()
	{
		// With no names listed this is true. Loaded names that are not listed do not count, and
		// every listed entry must be a string for the cast.
		foreach (object name in ArchiveNames)
		{
			if (!loaded.Contains((string)name))
			{
				return false;
			}
		}
		return true;
	}
}
