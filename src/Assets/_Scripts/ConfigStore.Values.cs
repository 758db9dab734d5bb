using System.Collections.Generic;
using System.IO;

// What the client remembers between runs (tutorial steps seen, last fight log...), kept in config.txt
// in the cache folder, one "key;value" a line.
internal partial class ConfigStore
{
	internal bool HasKey(string key)
	{
		return configs.ContainsKey(key);
	}

	internal void SetValue(string key, string value)
	{
		configs[key] = value;
		// Rewrites the whole file on every change.
		Save();
	}

	/// <summary>
	/// Only the key's presence counts; its stored value is never read.
	/// </summary>
	internal bool IsTutorialDone(string name)
	{
		return HasKey(name);
	}

	// Forgets the stored file too.
	internal void ReleaseMemory()
	{
		configs.Clear();
		string pt = ResourcesProc.GetCachedDirectory() + "/config.txt";
		if (File.Exists(pt))
		{
			File.Delete(pt);
		}
	}

	private void Save()
	{
		string pt = ResourcesProc.GetCachedDirectory() + "/config.txt";
		// Creates the cache folder when it is missing; without it the first save would throw.
		Directory.CreateDirectory(Path.GetDirectoryName(pt));
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in configs)
		{
			lines.Add(pair.Key + ";" + pair.Value);
		}
		File.WriteAllLines(pt, lines.ToArray());
	}
}
