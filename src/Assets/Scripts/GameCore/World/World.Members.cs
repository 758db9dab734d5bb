/*
 * Adds World members that mostly forward to other World methods under a second name, plus the
 * music fade constants. It also provides the coroutine that installs a downloaded bundle: for each
 * archive name it either extracts a .pak into the cache folder or copies the file there, waiting a
 * frame after each one, and then calls the bundle's LoadedHandler with the bundle as sender. A
 * static accessor returns World.ScaleCoeff.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// The names World's callers use for members the other World parts hold under readable names.
public partial class World
{
	/// <summary>
	/// A fade lowers the volume in 20 steps spread over 1000 ms, so each step waits 50 ms.
	/// </summary>
	internal const int millisecondsFadeStep = 20;
	internal const int millisecondsFadeTime = 1000;

	internal void RunCoroutine(string name, object arg)
	{
		// Unity starts the coroutine by method name, so `name` must name an IEnumerator method of
		// this object that takes at most one argument.
		StartCoroutine(name, arg);
	}

	internal static string GetRaceLabel(CharacterRace race)
	{
		return GetRaceName(race);
	}

	internal static ScreenPositionData GetScreenParams(ScreenId id)
	{
		return GetScreenPosition(id);
	}

	internal static void AddDataChangedHandler(EventHandler handler)
	{
		AddFriendsLoadedListener(handler);
	}

	internal static void RemoveDataChangedHandler(EventHandler handler)
	{
		RemoveFriendsLoadedListener(handler);
	}

	internal static Material GetGuiMaterial()
	{
		return GetDefaultMaterial();
	}

	// Which side of the screen the letterbox borders are on.
	internal static DimensionKind GetSideBox()
	{
		// The scale axis maps to the matching dimension; any other mode gives none.
		switch (GetScaleMode())
		{
		case ScaleAxis.width:
			return DimensionKind.width;
		case ScaleAxis.height:
			return DimensionKind.height;
		default:
			return DimensionKind.none;
		}
	}

	private void HandleItemExpired(NotificationData eh)
	{
		ShowEventNotice(eh);
	}

	private void HandleFightResult(NotificationData eh)
	{
		HandleNewsArenaWindows(eh);
	}

	private void OpenBuildingScreen(BuildingType building, object sender)
	{
		UpdateBuildingLevel(building, sender);
	}

	private void OnFacebookCompleted(object sender, ElementEventArgs eventData)
	{
		OnLoginClicked(sender, eventData);
	}

	private void ShowExitDialog()
	{
		ShowErrorInternet();
	}

	private IEnumerator ResourceLoadCoroutineEx(object arg)
	{
		return LoadArchivedResources(arg);
	}

	private IEnumerator ObjectLoadAsync(object arg)
	{
		return LoadResourceObjectFromServer(arg);
	}

	private IEnumerator LoadByLink(PackLink link)
	{
		return LoadPack(link);
	}

	private bool TryLoadLocalPack(string path, string name, ref float loaded, int total, int i, Bundle bundle)
	{
		return CountExistingFile(path, name, ref loaded, total, i, bundle);
	}

	private void OnPackLoaded(object sender, EventArgs e)
	{
		LoadPreserve(sender, e);
	}

	private void SavePackFile(PackLink link, byte[] data)
	{
		SavePack(link, data);
	}

	// Every pack is in: the packs are unpacked into the cache folder, the other files copied there, then the bundle's
	// handler goes on.
	private IEnumerator UnPack(object arg)
	{
		Bundle bundle = (Bundle)arg;
		string cached = ResourcesProc.GetCachedDirectory();
		string arch = cached + "/" + "/" + "arch" + "/";
		foreach (object item in bundle.ArchiveNames)
		{
			string name = (string)item;
			string path = arch + "/" + name;
			// Archives that were never written to disk are skipped without an error.
			if (!System.IO.File.Exists(path))
			{
				continue;
			}
			// Packs other than the bundle list are extracted; every other file, the bundle list
			// included, is copied with any earlier copy overwritten.
			if (System.IO.Path.GetExtension(name) == ".pak" && !name.Contains("list_bundles"))
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
				{
					PackFile.ExtractFromStream(fs, cached);
				}
			}
			else
			{
				System.IO.File.Copy(path, cached + "/" + System.IO.Path.GetFileName(name), true);
			}
			// Waiting one frame per archive spreads the disk work across frames.
			yield return null;
		}
		// The handler runs only after every archive has been handled, and it receives the bundle
		// as sender and null event arguments.
		if (bundle.LoadedHandler != null)
		{
			bundle.LoadedHandler(bundle, null);
		}
	}
}

internal static class WorldAccessors
{
	/// <summary>
	/// Makes get_ScaleCoeff callable on the World type; it returns World.ScaleCoeff.
	/// </summary>
	extension(World)
	{
		internal static Vector2 get_ScaleCoeff()
		{
			return World.ScaleCoeff;
		}
	}
}
