/*
 * Loads the cached asset bundles one at a time in a coroutine while updating a progress bar. The
 * main asset of each bundle is kept in ResourceCache when it is a shader, material, text asset or
 * font, and any other loaded bundle is unloaded. When loading finishes, the caller's handler is
 * invoked and the host GameObject is destroyed. Static helpers read the bundle list and last
 * update time from the temporary cache directory and check that each listed bundle has a .u3d file
 * there.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ResourcesProc : MonoBehaviour
{
	private System.EventHandler onLoaded;

	private void Start()
	{
	}

	public void InitBundles(Bundle wd)
	{
		if (World.UseDebugLog)
		{
			Debug.Log("InitBundles");
		}
		System.GC.Collect();
		// The coroutine is started by name, so the Bundle argument reaches it as an object.
		StartCoroutine("LoadBundles", wd);
	}

	internal static void LoadBundleList()
	{
		using StreamReader streamReader = new StreamReader(GetCachedDirectory() + "/list_bundles.txt");
		while (!streamReader.EndOfStream)
		{
			string[] array = streamReader.ReadLine().Split(new char[1] { ';' });
			// Each line must hold a name and a path separated by ';'. A line without ';' has no
			// second field.
			ResourceCache.AddBundleEntry(array[0], array[1]);
		}
	}

	internal static bool IsPreloadableType(string str)
	{
		// Both the full and the short type names are accepted. LoadBundles passes
		// GetType().ToString(), which yields the full name, such as "UnityEngine.Shader".
		switch (str)
		{
		case "UnityEngine.Shader":
		case "Shader":
		case "UnityEngine.Material":
		case "Material":
		case "UnityEngine.TextAsset":
		case "TextAsset":
		case "UnityEngine.Font":
		case "Font":
			return true;
		default:
			return false;
		}
	}

	private IEnumerator LoadBundles(object obj)
	{
		Bundle wd = (Bundle)obj;
		wd.ProgressBar.Value = 0f;
		wd.ProgressBar.WriteValue = false;
		onLoaded = wd.LoadedHandler;
		if (!World.UsePathList)
		{
			string[] assetNames = ResourceCache.GetAvailableKeys();
			string durl = GetCachedDirectory();
			for (int i = 0; i < assetNames.Length; i++)
			{
				string input = "file:///" + durl + "/" + assetNames[i] + ".u3d";
				UnityEngine.WWW request = new UnityEngine.WWW(input);
				// Waits until the WWW request finishes. Errors are only logged, and the loop
				// continues with the next bundle.
				yield return request;
				if (request.error != null)
				{
					UnityEngine.Debug.LogError("ERROR: file - " + ResourceCache.GetBundlePath(assetNames[i]));
				}
				// Progress is computed from the index before the increment, so with 4 bundles it
				// shows 0, 25, 50 and 75. The final 100 is set after the loop.
				wd.ProgressBar.Value = i * 100f / assetNames.Length;
				wd.ProgressBar.Text = Locale.GetText(ClientTextId.LBL_BUNDLES_INIT) + "  " + ((int)wd.ProgressBar.Value).ToString() + "%";
				if (request.assetBundle == null || request.assetBundle.mainAsset == null)
				{
					if (request.assetBundle != null)
					{
						request.assetBundle.Unload(unloadAllLoadedObjects: true);
					}
				}
				else if (IsPreloadableType(request.assetBundle.mainAsset.GetType().ToString()))
				{
					ResourceCache.AddSpecific(assetNames[i], request.assetBundle.mainAsset);
				}
				else
				{
					request.assetBundle.Unload(unloadAllLoadedObjects: true);
				}
				request.Dispose();
				request = null;
				// The pause between bundles is 0.5 s when GetFreeMemory reports 30 or less,
				// otherwise 0.01 s.
				bool isLowMemoryDevice = World.GetFreeMemory() <= 30;
				float num = (isLowMemoryDevice ? 0.5f : 0.01f);
				yield return new UnityEngine.WaitForSeconds(num);
			}
		}
		else
		{
			wd.ProgressBar.MaxValue = 100f;
			// With a path list nothing is loaded, and the bar just steps through 0 to 99 at 0.01 s
			// per step.
			for (int i = 0; i < 100; i++)
			{
				wd.ProgressBar.Value = i;
				yield return new UnityEngine.WaitForSeconds(0.01f);
			}
		}
		wd.ProgressBar.Value = wd.ProgressBar.MaxValue;
		wd.ProgressBar.Text = Locale.GetText(ClientTextId.LBL_BUNDLES_INIT) + " 100%";
		yield return new UnityEngine.WaitForSeconds(0.1f);
		StyleSkinManager.bUseStartGameSkin = false;
		ServerHandler.CacheProgressBarAssets();
		OnBundlesLoaded();
		yield return 0;
	}

	private void OnBundlesLoaded()
	{
		World.isSoundMuted = true;
		if (onLoaded != null)
		{
			onLoaded(null, null);
		}
		// Destroys the GameObject this component is on, which also stops its coroutines.
		UnityEngine.Object.Destroy(gameObject);
	}

	public static string GetAssetPathListFileName()
	{
		return "pathlist.txt";
	}

	internal static string GetLastUpdateFileName()
	{
		return "last_update.txt";
	}

	internal static string GetBundleListFileName()
	{
		return "list_bundles.txt";
	}

	internal static string GetTaskListFileName()
	{
		return "tasklist.txt";
	}

	public static string GetCachedDirectory()
	{
		return UnityEngine.Application.temporaryCachePath;
	}

	internal static string ReadLastUpdateTime()
	{
		string result = string.Empty;
		string path = GetCachedDirectory() + "/" + GetLastUpdateFileName();
		if (!File.Exists(path))
		{
			if (World.UseDebugLog)
			{
				UnityEngine.Debug.LogError("File Not Exist: " + path);
			}
			return result;
		}
		using (FileStream fileStream = new FileStream(path, FileMode.Open))
		{
			StreamReader streamReader = new StreamReader(fileStream);
			// ReadLine returns null for an empty file, so the result can be null as well as empty.
			result = streamReader.ReadLine();
		}
		return result;
	}

	internal static bool CheckAllResources(IxtaFen.ProgressBarColored prgress, out string last_up_time)
	{
		last_up_time = ReadLastUpdateTime();
		string path = GetCachedDirectory() + "/" + GetBundleListFileName();
		if (!File.Exists(path))
		{
			last_up_time = string.Empty;
			return false;
		}
		Dictionary<string, FileInfo> dictionary = new Dictionary<string, FileInfo>();
		DirectoryInfo directoryInfo = new DirectoryInfo(GetCachedDirectory());
		FileInfo[] files = directoryInfo.GetFiles();
		foreach (FileInfo fileInfo in files)
		{
			// Strips the extension to form the key, so "forest.u3d" is stored as "forest".
			string key = fileInfo.Name.Replace(fileInfo.Extension, string.Empty);
			if (fileInfo.Extension == ".u3d")
			{
				dictionary.Add(key, fileInfo);
			}
		}
		using (FileStream fileStream = new FileStream(path, FileMode.Open))
		{
			StreamReader streamReader = new StreamReader(fileStream);
			while (!streamReader.EndOfStream)
			{
				string s = streamReader.ReadLine();
				string[] array = s.Split(new char[1] { ';' });
				// These three names are exempt from the presence check.
				if (!(array[0] == "track_game_village_mixed") && !(array[0] == "animsh") && !(array[0] == "intro_mat"))
				{
					if (dictionary.ContainsKey(array[0]))
					{
						dictionary.Remove(array[0]);
					}
					else
					{
						if (World.UseDebugLog)
						{
							UnityEngine.Debug.LogError("file not found" + array[0]);
						}
						// Any listed bundle without a matching .u3d file fails the check and
						// clears the update time.
						last_up_time = string.Empty;
						return false;
					}
				}
			}
		}
		// Entries left over are .u3d files not named in the list. They are only logged and do not
		// affect the result.
		foreach (KeyValuePair<string, FileInfo> item in dictionary)
		{
			if (World.UseDebugLog)
			{
				UnityEngine.Debug.LogError("Remove: " + item.Key);
			}
		}
		return true;
	}
}
