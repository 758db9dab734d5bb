using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

// The bundle list (name -> asset type), the per-screen caches and the load notices.
public partial class ResourceCache
{
	// Adds a line of list_bundles.txt: the asset's name and its type.
	internal static void AddBundleEntry(string name, string type)
	{
		// Stored lowercased because lookups lowercase the name first. A later entry with the same
		// name replaces the earlier one.
		m_path_list[name.ToLower()] = type;
	}

	// Where the downloaded bundle of an asset is kept.
	internal static string GetBundlePath(string name)
	{
		// For example, for "icon" this is "<cache dir>/icon.u3d".
		return ResourcesProc.GetCachedDirectory() + "/" + name + ".u3d";
	}

	internal static bool BuiltSceneExists(string name)
	{
		return File.Exists(GetBundlePath(name));
	}

	// The asset's type without its namespace ("Texture2D"), from the bundle list, else from the path list.
	internal static string get_type_str(string name)
	{
		name = name.ToLower();
		string type = null;
		if (m_path_list.ContainsKey(name))
		{
			type = m_path_list[name];
		}
		else if (debug_types.ContainsKey(name) && debug_types[name] != null)
		{
			type = debug_types[name].Name;
		}
		if (type == null)
		{
			return string.Empty;
		}
		// "UnityEngine.Texture2D" becomes "Texture2D"; a type with no dot is returned as it is. An
		// unknown name gives the empty string.
		int dot = type.LastIndexOf('.');
		return dot < 0 ? type : type.Substring(dot + 1);
	}

	internal static void AddResourceLoadedListener(EventHandler handler)
	{
		OnResourceLoaded += handler;
	}

	internal static void RemoveResourceLoadedListener(EventHandler handler)
	{
		OnResourceLoaded -= handler;
	}

	// Lets go of what the screen being left loaded.
	internal static void ReleaseResource()
	{
		screenCache.Clear();
	}

	internal static void ReleaseScreenResources()
	{
		ReleaseResource();
		current_screen = ScreenId.invalid;
	}

	// The screen whose plane texts are kept; the texts of another screen are let go.
	internal static void SetActiveScreen(ScreenId id)
	{
		// Only a change of screen clears the texts; preparing the same screen again keeps them.
		if (current_plane_text_screen != id)
		{
			planeTextCache.Clear();
			current_plane_text_screen = id;
		}
	}

	internal static void PrepareScreen(ScreenId id)
	{
		SetActiveScreen(id);
	}

	private static void OnCacheResourceLoaded(Object o, ResourceCallback wd)
	{
		ItemCache request = (ItemCache)wd.m_Params;
		// m_unloaded decides whether the object goes to the lasting cache or the per-screen one.
		CacheObject(o, request.m_unloaded);
		if (request.IconRequest != null && request.IconRequest.Callback != null)
		{
			request.IconRequest.Callback(o, request.IconRequest);
		}
	}

	private static void OnCacheTextLoaded(Object o, ResourceCallback wd)
	{
		ItemCache request = (ItemCache)wd.m_Params;
		// A text that arrives after the screen has changed is not cached, but its callback still
		// runs. The first text under a name is kept.
		if (o != null && request.m_ID == current_plane_text_screen && !planeTextCache.ContainsKey(o.name.ToLower()))
		{
			planeTextCache.Add(o.name.ToLower(), o);
		}
		if (request.IconRequest != null && request.IconRequest.Callback != null)
		{
			request.IconRequest.Callback(o, request.IconRequest);
		}
	}
}
