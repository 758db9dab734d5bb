/*
 * Resolves lower-cased resource names to Unity objects and caches them per screen. InitListPath
 * reads a semicolon-separated path list into four parallel dictionaries keyed by name, and Exists
 * and LoadForEditor load it lazily. World.UsePathList picks the mode: with it, LoadRs reads assets
 * by full asset path; without it, lookups try screenCache or m_cached_resources, then World async
 * loaders given a local .u3d URL, objects registered by AddSpecific, or Resources.Load. On each
 * lookup current_screen is compared with the current screen's id, and ReleaseResource is called
 * when it changed.
 */
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

using System.IO;
using UnityEngine;

public partial class ResourceCache
{
    /// <summary>
    /// Enumerated by GetAvailableKeys, which treats each value as a type string for
    /// ResourcesProc.IsPreloadableType.
    /// </summary>
    private static Dictionary<string, string> m_path_list = new Dictionary<string, string>();
    private static string m_local_cache_path = "file:///" + ResourcesProc.GetCachedDirectory() + "/";
    /// <summary>
    /// Objects registered by AddSpecific under their exact name; Material, Shader, Font and
    /// TextAsset lookups are served from here instead of an async load.
    /// </summary>
    private static Dictionary<string, Object> m_specific_resources = new Dictionary<string, Object>();
    /// <summary>
    /// Screen id the screen-scoped cache belongs to; a lookup that sees a different current screen
    /// calls ReleaseResource first, then stores the new id.
    /// </summary>
    private static ScreenId current_screen = ScreenId.invalid;
    /// <summary>
    /// Objects cached by CacheObject with unloaded false, keyed by lower-cased object name;
    /// consulted only while the screen is unchanged.
    /// </summary>
    internal static Dictionary<string, Object> screenCache = new Dictionary<string, Object>();
    /// <summary>
    /// Materials from CreateShaderMaterial, kept only while World.HasEnoughMemory is true.
    /// </summary>
    internal static Dictionary<string, Object> shaderMaterialCache = new Dictionary<string, Object>();
    internal static Dictionary<string, Object> preloadCache = new Dictionary<string, Object>();
    /// <summary>
    /// Objects cached with unloaded true; lookups for them skip the screen check entirely.
    /// </summary>
    private static Dictionary<string, Object> m_cached_resources = new Dictionary<string, Object>();
    /// <summary>
    /// Checked by LoadPlaneTxt, which answers hits synchronously.
    /// </summary>
    internal static Dictionary<string, Object> planeTextCache = new Dictionary<string, Object>();
    private static ScreenId current_plane_text_screen = ScreenId.invalid;
    public static bool isInitedFirstScreen = false;

    /// <summary>
    /// Four parallel dictionaries filled by InitListPath with one entry per lower-cased name:
    /// folder path, asset type, extra path prefix and file extension. An empty debug_pathes means
    /// the list is not loaded yet.
    /// </summary>
    static Dictionary<string, string> debug_pathes = new Dictionary<string, string>();
    static Dictionary<string, System.Type> debug_types = new Dictionary<string, System.Type>();
    static Dictionary<string, string> debug_addpath = new Dictionary<string, string>();
    static Dictionary<string, string> debug_ext = new Dictionary<string, string>();

    #region Sprite
    public static Dictionary<string, Sprite> SpriteCash;
    #endregion

    /// <summary>
    /// Raised with the resource name as sender before specific resources are served, and by
    /// CacheObject during init while a skin is being built.
    /// </summary>
    private static System.EventHandler OnResourceLoaded = null;

    public ResourceCache()
    {

    }

    /// <summary>
    /// True when the start-game skin is active or the screen type is 400x240.
    /// </summary>
    public static bool IsSmall()
    {
        if (StyleSkinManager.bUseStartGameSkin)
        {
            return true;
        }
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Null objects are ignored. Both branches first check for a screen change, so a stale cache is
    /// released before the new object is stored under its lower-cased name; if the name is already
    /// cached, the first object stays.
    /// </summary>
    internal static void CacheObject(Object o, bool unloaded)
    {
        if (o == null) return;

        if (unloaded)
        {
            ScreenBase oui = World.GetCurrentScreen();
            ScreenId sid = oui != null ? oui.ScreenID : ScreenId.invalid;
            if (ResourceCache.current_screen != sid)
            {
                if (World.UseDebugLog)
                    Debug.LogError("RELEASE !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! -- " + ResourceCache.current_screen + " " + sid);
                ReleaseResource();
                ResourceCache.current_screen = sid;
            }

            if (!m_cached_resources.ContainsKey(o.name.ToLower()))
                m_cached_resources.Add(o.name.ToLower(), o);
        }
        else
        {
            ScreenBase oui = World.GetCurrentScreen();
            ScreenId sid = oui != null ? oui.ScreenID : ScreenId.invalid;
            if (ResourceCache.current_screen != sid)
            {
                if (World.UseDebugLog)
                    Debug.LogError("RELEASE !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! -- " + ResourceCache.current_screen + " " + sid);
                ReleaseResource();
                ResourceCache.current_screen = sid;
            }

            if (!screenCache.ContainsKey(o.name.ToLower()))
                screenCache.Add(o.name.ToLower(), o);
        }


        // Notifies OnResourceLoaded only in the init load state and only while a skin is being
        // built.
        if (ScreenHandler.CurrentState == LoadState.init)
        {
            if (OnResourceLoaded != null && StyleSkinManager.isBuildingSkin)
                OnResourceLoaded(o.name, null);
        }
    }

    internal static Material CloneMaterial(Material mt)
    {
        Material mt_new = new Material(mt);
        return mt_new;
    }

    /// <summary>
    /// The key is the shader name followed by the material's instance id, e.g. "Unlit/Color" and id
    /// -1234 give "Unlit/Color-1234", so materials from one shader do not collide. The material is
    /// returned whether or not it was cached.
    /// </summary>
    internal static Material CreateShaderMaterial(Shader sd)
    {
        Material mt_new = new Material(sd);
        string key = sd.name + mt_new.GetInstanceID();
        if (World.HasEnoughMemory)
        {
            shaderMaterialCache.Add(key, mt_new);
        }
        return mt_new;
    }

    /// <summary>
    /// The first registration for a name wins. A null object or a repeated name is logged and
    /// reported through ErrorReportException instead of throwing.
    /// </summary>
    internal static void AddSpecific(string name, Object bndl)
    {
        if (!m_specific_resources.ContainsKey(name))
        {
            if (bndl != null)
            {
                m_specific_resources.Add(name, bndl );
            }
            else
            {
                if (World.UseDebugLog)
                {
                    Debug.LogError("ERROR: bndl=null");
                }
                ErrorReportException.SentFormattedMSG("ERROR: bndl=null", "");
            }
        }
        else
        {
            if (World.UseDebugLog)
            {
                Debug.LogError("0. ERROR : Key exist : " + name + " " + bndl.name);
            }
            ErrorReportException.SentFormattedMSG("0. ERROR : Key exist : " + name + " " + bndl.name, "");
        }
    }

    /// <summary>
    /// Names that are not registered are ignored.
    /// </summary>
    internal static void RemoveSpecific(string name)
    {
        if (m_specific_resources.ContainsKey(name))
        {
            m_specific_resources.Remove(name);
        }
    }

    public static void FreeAll()
    {
    }

    /// <summary>
    /// With fromresources true the name goes straight to LoadForEditor, skipping the cache lookup
    /// that Load(name) may try first.
    /// </summary>
    public static Object Load(string name, bool fromresources)
    {
        if (fromresources)
        {
            name = name.ToLower();
            return LoadForEditor(name);
        }
        else
        {
            return Load(name);
        }
    }

    /// <summary>
    /// The name is matched as given, while keys are stored lower-cased, so callers must pass
    /// lower-case names.
    /// </summary>
    public static bool Exists(string resourceName)
    {
        if (debug_pathes.Count == 0)
        {
            InitListPath();
        }
        if (debug_pathes.ContainsKey(resourceName))
            return true;
        return false;
    }

    public static Object Load(string name)
    {
        if (name == string.Empty) return null;
        name = name.ToLower();

        string _type_str = get_type_str(name);
        // Under the start-game skin only names whose get_type_str result is "Texture2D" take the
        // cache route; otherwise every type does.
        bool _suppose_resource = StyleSkinManager.bUseStartGameSkin ? _type_str == "Texture2D" : true;

        if (!World.UsePathList && _suppose_resource)
        {
            // A miss here can still return whatever an async loader gives back; only a null result
            // falls back to LoadForEditor.
            Object _possible_rez = GetCachedResource(name, false);
            if (_possible_rez == null)
            {
                return LoadForEditor(name);
            }
            else
            {
                return _possible_rez;
            }
        }
        else
        {
            return LoadForEditor(name);
        }
    }

    public static Object Load(string name, ResourceCallback wclb)
    {
        return Load(name, wclb, true, false);
    }

    public static Object Load(string name, ResourceCallback wclb, bool unloaded)
    {
        return Load(name, wclb, true, unloaded);
    }

    /// <summary>
    /// A hit invokes the caller's callback at once and returns the object. A miss wraps the
    /// caller's callback in an ItemCache routed through OnCacheTextLoaded and starts an async
    /// texture load from the cache URL.
    /// </summary>
    public static Object LoadPlaneTxt(string name, ResourceCallback wclb)
    {
        name = name.ToLower();

        if (planeTextCache.ContainsKey(name))
        {
            Object text_plane = planeTextCache[name];
            if (wclb != null && wclb.Callback != null)
            {
                wclb.Callback.Invoke(text_plane, wclb);
            }
            return text_plane;
        }
        else
        {
            ResourceCallback __wclb = new ResourceCallback(new LoadCallback(OnCacheTextLoaded), new ItemCache()
            {
                m_ID = current_plane_text_screen,
                IconRequest = wclb,
            }
            );
            string url = m_local_cache_path + name + ".u3d";
            return World.LoadTextureAsync(name, url, false, __wclb, false);
        }

    }

    /// <summary>
    /// An empty or null name yields null with no callback. use_rez tells whether a null result from
    /// the cache route should fall back to LoadForEditor.
    /// </summary>
    public static Object Load(string name, ResourceCallback wclb, bool use_cache, bool unloaded)
    {
        if (name == string.Empty || name == null) return null; 
        string _type_str = get_type_str(name);

        bool _suppose_resource = StyleSkinManager.bUseStartGameSkin ? _type_str == "Texture2D" : true;

        if (!World.UsePathList && _suppose_resource)
        {
            bool use_rez = true;
            // AudioClip and GameObject lookups clear use_rez, so a null from those loaders is
            // returned as is rather than retried.
            Object rez = GetCachedResource(name, wclb, use_cache, out use_rez, unloaded);

            if (rez == null && use_rez)
            {
                name = name.ToLower();
                return LoadForEditor(name);
            }

            return rez;
        }
        else
        {
            // Path-list route: the load is synchronous, and the callback runs at once even when
            // the result is null.
            name = name.ToLower();
            Object rez = LoadForEditor(name);

            if (wclb != null && wclb.Callback != null)
            {
                wclb.Callback.Invoke(rez, wclb);
            }

            return rez;
        }
    }

    /// <summary>
    /// Fonts are resolved to their real name unless the start-game skin is active. Names missing
    /// from the path list return null.
    /// </summary>
    public static Object LoadForEditor(string name)
    {
        if (debug_pathes.Count == 0)
        {
            InitListPath();
        }
        
        if (!StyleSkinManager.bUseStartGameSkin && name.StartsWith("font_"))
        {
            name = FontResolver.GetFontName(name);
        }

        
        Object rez = null;
        if (!debug_pathes.ContainsKey(name))
        {
            if (World.UseDebugLog)
                Debug.LogError(" ERROR: Resource with name " + name + " not exist in path_list!!!! ");
            return rez;
        }

        if (!World.UsePathList)
        {
            ScreenBase oui = World.GetCurrentScreen();
            ScreenId sid = oui != null ? oui.ScreenID : ScreenId.invalid;
            // After a screen change the cache has just been released, so it is not consulted and
            // the object is loaded again.
            if (ResourceCache.current_screen != sid)
            {
                ReleaseResource();
                ResourceCache.current_screen = sid;
            }
            else
            {
                if (screenCache.ContainsKey(name))
                {
                    rez = screenCache[name];
                    if (rez != null)
                    {
                        return rez;
                    }
                }
            }
            rez = LoadRs(name);
            if (rez == null)
            {
                if (World.UseDebugLog)
                    Debug.LogError("rez ================================ null " + name);
                ErrorReportException.SentFormattedMSG("rez==null : " + name, StackTraceUtility.ExtractStackTrace());
            }
            // Stores the result in screenCache; CacheObject does nothing when rez is null.
            CacheObject(rez, false);


            return rez;
        }
        else
        {
            return LoadRs(name);
        }
    }

    /// <summary>
    /// Returns an empty string for unknown names; it neither lower-cases the name nor loads the
    /// list.
    /// </summary>
    public static string GetResourcePath(string name)
    {
        if (debug_pathes.ContainsKey(name))
            return debug_pathes[name];
        else
            return string.Empty;
    }

    /// <summary>
    /// Each line must hold at least five ';'-separated fields: name;path;type;addpath;ext. For
    /// example "Btn_OK;ui/;UnityEngine.Texture2D;;.png" gives key "btn_ok", path "ui/", type
    /// Texture2D, an empty addpath and ".png"; shorter lines throw.
    /// </summary>
    public static void InitListPath()
    {
        // Clearing first lets a repeated call refill the dictionaries without Add throwing on
        // existing keys.
        debug_pathes.Clear();
        debug_types.Clear();
        debug_addpath.Clear();
        debug_ext.Clear();

        string _fullfilename = string.Empty;

        if (World.UsePathList)
        {
            _fullfilename = Application.dataPath + "/gamedata/" + ResourcesProc.GetAssetPathListFileName();
            if (World.UseDebugLog)
            {
                Debug.LogError("filename ==  " + _fullfilename); 
            }
        }
        else
        {
            TextAsset m_PathListTextAsset;  

            // Copies the bundled "pathlist" text asset into the cache directory as pathlist.txt,
            // creating the directory if needed, then reads the file named by
            // GetAssetPathListFileName there.
            m_PathListTextAsset = (TextAsset)Resources.Load("pathlist");

            string cache_dir = ResourcesProc.GetCachedDirectory() + "/pathlist.txt";

            if (!Directory.Exists(Path.GetDirectoryName(cache_dir)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(cache_dir));
            }
            File.WriteAllText(cache_dir, m_PathListTextAsset.text);

            _fullfilename = ResourcesProc.GetCachedDirectory() + "/" + ResourcesProc.GetAssetPathListFileName();
        }

        using (StreamReader reader = new StreamReader(_fullfilename))
        {
            while (!reader.EndOfStream)
            {
                string str = reader.ReadLine();
                string[] data = str.Split(new char[] { ';' });

                // When a name appears twice, the first line wins.
                if (debug_pathes.ContainsKey(data[0].ToLower()))
                    continue;

                string key = data[0].ToLower();
                debug_pathes.Add(key, data[1]);
                debug_types.Add(key, GetTypeAssetfromStr(data[2]));
                debug_addpath.Add(key, data[3]);
                debug_ext.Add(key, data[4]);
            }
            reader.Close();
        }
    }

    /// <summary>
    /// Maps the type column of the path list to a Type; any other string gives null.
    /// "SpriteRenderModeSetting" is matched without a namespace.
    /// </summary>
    public static System.Type GetTypeAssetfromStr(string str)
    {
        switch (str)
        {
            case "UnityEngine.Texture2D":
                {
                    return typeof(Texture2D);
                }
            case "UnityEngine.Material":
                {
                    return typeof(Material);
                }
            case "SpriteRenderModeSetting":
                {
                    return typeof(SpriteRenderModeSetting);
                }
            case "UnityEngine.AnimationClip":
                {
                    return typeof(AnimationClip);
                }
            case "UnityEngine.AudioClip":
                {
                    return typeof(AudioClip);
                }
            case "UnityEngine.Font":
                {
                    return typeof(Font);
                }
            case "UnityEngine.GameObject":
                {
                    return typeof(GameObject);
                }
            case "UnityEngine.GUISkin":
                {
                    return typeof(GUISkin);
                }
            case "UnityEngine.Shader":
                {
                    return typeof(Shader);
                }
            case "UnityEngine.TextAsset":
                {
                    return typeof(TextAsset);
                }
        }
        return null;
    }

    /// <summary>
    /// Returns true only for a non-null hit, where Unity's null comparison also treats destroyed
    /// objects as null. In the screen-scoped branch, a screen change releases the cache and counts
    /// as a miss.
    /// </summary>
    private static bool GetCachedResource(string name, out Object rez, bool unloaded)
    {
        name = name.ToLower();

        if (unloaded)
        {
            if (m_cached_resources.ContainsKey(name))
            {
                rez = m_cached_resources[name];
                if (rez != null)
                    return true;
                return false;
            }
        }
        else
        {
            ScreenBase oui = World.GetCurrentScreen();
            ScreenId sid = oui != null ? oui.ScreenID : ScreenId.invalid;
            if (ResourceCache.current_screen != sid)
            {
                ReleaseResource();
                ResourceCache.current_screen = sid;
            }
            else
            {
                if (screenCache.ContainsKey(name))
                {
                    rez = screenCache[name];
                    if (rez != null)
                        return true;
                    return false;
                }
            }
        }
        rez = null;
        return false;
    }

    private static Object GetCachedResource(string name, bool unloaded)
    {
        name = name.ToLower();
        string _type_str = get_type_str(name);

        // The type string is taken from the name before font resolution.
        if (name.StartsWith("font_"))
        {
            name = FontResolver.GetFontName(name);
        }

        Object rez = null;
        if (GetCachedResource(name, out rez, unloaded))
        {
            return rez;
        }

        // On a miss, Texture2D, AudioClip and GameObject start World async loads from the cache
        // URL. The other known types come only from m_specific_resources and are reported when
        // absent.
        string url = m_local_cache_path + name + ".u3d";


        switch (_type_str)
        {
            case "Texture2D":
                {
                    return World.LoadTextureAsync(name, url, false, unloaded);
                }
            case "AudioClip":
                {
                    return World.LoadAudioClipAsync(name, url, null);
                }
            case "TextAsset":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        return m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("Name === " + name, StackTraceUtility.ExtractStackTrace());
                        return null;
                    }
                }
            case "Material":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        return (Material)m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("Name === " + name, StackTraceUtility.ExtractStackTrace());
                        return null;
                    }
                }
            case "GameObject":
                {
                    bool use_rez = false;

                    return World.LoadGameObjectAsync(name, url, null, out use_rez);
                }
            case "Shader":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        return m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("Name === " + name, StackTraceUtility.ExtractStackTrace());
                        return null;
                    }
                }
            case "Font":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        return m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("Name === " + name, StackTraceUtility.ExtractStackTrace());
                        return null;
                    }
                }

        }
        // Reached only for type strings not handled by the switch.
        if (World.UseDebugLog)
            Debug.LogError("ERROR: Invalid type resource: " + _type_str + " " + name);

        return null;
    }

    /// <summary>
    /// Also trims the name. A cache hit invokes the caller's callback immediately; use_cache false
    /// forces a reload while still doing the screen check.
    /// </summary>
    private static Object GetCachedResource(string name, ResourceCallback wclb, bool use_chache, out bool use_rez, bool unloaded)
    {
        use_rez = true;
        name = name.Trim().ToLower();
        string _type_str = get_type_str(name);

        if (name.StartsWith("font_"))
        {
            name = FontResolver.GetFontName(name);
        }

        ScreenBase oui = World.GetCurrentScreen();
        ScreenId sid = oui != null ? oui.ScreenID : ScreenId.invalid;
        if (ResourceCache.current_screen != sid)
        {
            ReleaseResource();
            ResourceCache.current_screen = sid;
        }
        else if (use_chache && screenCache.ContainsKey(name))
        {
            Object resource = screenCache[name];
            if (resource != null)
            {
                if (wclb != null && wclb.Callback != null)
                {
                    wclb.Callback.Invoke(resource, wclb);
                }

                return resource;
            }
        }


        // The type is read again from the resolved font name, and that value drives the switch.
        string _resource_type_asset = get_type_str(name);
        string url = m_local_cache_path + name + ".u3d";
        // Wraps the caller's callback with the screen id and the unloaded flag so
        // OnCacheResourceLoaded can finish the request when an async load completes.
        ResourceCallback _wclb = new ResourceCallback(new LoadCallback(OnCacheResourceLoaded), new ItemCache()
        {
            m_ID = sid,
            IconRequest = wclb,
            m_unloaded = unloaded,
        }
        );

        Object rez = null;
        switch (_resource_type_asset)
        {
            // Texture, audio and GameObject branches return the loader's result without calling
            // the caller's callback here.
            case "Texture2D":
                {
                    return World.LoadTextureAsync(name, url, false, _wclb, unloaded);
                }
            case "Material":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        rez = m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("m_SpecificResources[name] ---  " + name, StackTraceUtility.ExtractStackTrace());
                    }
                    break;
                }
            case "AudioClip":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    use_rez = false;
                    return World.LoadAudioClipAsync(name, url, _wclb);
                }
            case "GameObject":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    use_rez = false;
                    // The loader's out value replaces the false set just above.
                    return World.LoadGameObjectAsync(name, url, _wclb, out use_rez);
                }
            case "Shader":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                        if (m_specific_resources.ContainsKey(name))
                        {
                            rez = m_specific_resources[name];
                        }
                        else
                        {
                            ErrorReportException.SentFormattedMSG("m_SpecificResources[name] ---  " + name, StackTraceUtility.ExtractStackTrace());
                        }
                        break;
                }
            case "Font":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        rez = m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("m_SpecificResources[name] ---  " + name, StackTraceUtility.ExtractStackTrace());

                        // A font that was not registered falls back to an async font load, after
                        // reporting the miss.
                        return World.LoadFontAsync(name, url, _wclb, out use_rez, unloaded);
                    }
                    break;
                }
            case "TextAsset":
                {
                    if (OnResourceLoaded != null)
                    {
                        OnResourceLoaded(name, null);
                    }
                    if (m_specific_resources.ContainsKey(name))
                    {
                        rez = m_specific_resources[name];
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("m_SpecificResources[name] ---  " + name, StackTraceUtility.ExtractStackTrace());
                    }
                    break;
                }
        }

        // Material, Shader, TextAsset, registered Font and unknown types reach here, and the
        // callback runs synchronously with rez, which may be null.
        if (wclb != null && wclb.Callback != null)
        {
            wclb.Callback.Invoke(rez, wclb);
        }

        return rez;
    }

    /// <summary>
    /// Keeps the keys whose value is a preloadable type and whose name passes BuiltSceneExists.
    /// </summary>
    internal static string[] GetAvailableKeys()
    {
        List<string> _new_fonts = new List<string>();
        foreach (KeyValuePair<string, string> kp in m_path_list )
        {
            if (ResourcesProc.IsPreloadableType(kp.Value) && BuiltSceneExists(kp.Key))
            {
                _new_fonts.Add(kp.Key);
            }
        }

        return _new_fonts.ToArray();
    }
    public static Object LoadRs(string name)
    {
        return LoadRs(name, false);
    }

    /// <summary>
    /// Path-list route builds addpath + "/" + path + name + ext, e.g. "Assets/res" + "/" + "ui/" +
    /// "btn_ok" + ".png". A name missing from the list throws at the indexer.
    /// </summary>
    public static Object LoadRs(string name, bool from_resources)
    {
        name = name.ToLower();

        if (World.UsePathList)
        {
            if (debug_types == null)
            {
                InitListPath();
            }
            string _on_path = string.Empty;
            if (debug_addpath.ContainsKey(name))
            {
                _on_path = debug_addpath[name] + "/";
            }
            Object _rez = Resources.LoadAssetAtPath(_on_path + debug_pathes[name] + name + debug_ext[name], debug_types[name]);
            if (_rez != null && _rez.GetType() == typeof(GameObject))
            {
                // GameObjects are instantiated and renamed to the key, replacing Unity's "(Clone)"
                // suffix, so later caching by object name matches the requested name.
                _rez = Object.Instantiate((GameObject)_rez);
                _rez.name = name;


            }
            return _rez;
        }
        else
        {
            // Font-typed entries resolve through FontResolver. Under the start-game skin, "font_9"
            // is then swapped for "font_6".
            if (debug_types.ContainsKey(name) && debug_types[name].Name.Contains("Font"))
            {
                name = FontResolver.GetFontName(name); 
            }

            if (name == "font_9" && StyleSkinManager.bUseStartGameSkin)
            {
                name = "font_6";
            }


            if (debug_pathes.ContainsKey(name))
            {
                // Resources.Load takes the folder path plus name without an extension; names not
                // in the list return null.
                return Resources.Load(debug_pathes[name] + name);
            }
        }
        return null;
    }
}
