/*
 * Builds, caches and serialises the single GUISkin that the GUI code draws with. GetSkin lazily
 * creates the start or game variant. CreateSkin calls CreateSkinFromFile, expects styleDict to
 * hold StyleEntry records (ReadStyleFromFile is the reader that adds them), applies them to
 * matching built-in styles, turns the rest into custom styles, then empties styleDict.
 * SaveSkinToFile writes exactly the field order that ReadStyleFromFile reads back, so the two must
 * change together. StyleEntry.Init copies a record onto a GUIStyle and requests its textures and
 * fonts from ResourceCache.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StyleSkinManager
{
    /// <summary>
    /// Current skin, null until GetSkin builds it; whenever it is replaced or released it is
    /// destroyed with DestroyImmediate.
    /// </summary>
    private static GUISkin m_GUI;
    /// <summary>
    /// When true, the next build made while playing uses the start skin instead of the game skin.
    /// </summary>
    public static bool bUseStartGameSkin;
    /// <summary>
    /// True only while CreateSkin is running.
    /// </summary>
    internal static bool isBuildingSkin;
    internal static bool isSkinDirty;
    private static int m_FontSelected;
    /// <summary>
    /// Scratch table from style name to loaded entry; CreateSkin and Release both clear it.
    /// </summary>
    public static Dictionary<string, StyleEntry> styleDict;

    static StyleSkinManager()
    {
        m_GUI = null;
        bUseStartGameSkin = true;
        isBuildingSkin = false;
        isSkinDirty = false;
        m_FontSelected = 0;
        styleDict = new Dictionary<string, StyleEntry>();
    }

    /// <summary>
    /// Does nothing while the start skin is selected. The new skin is fully built before the old
    /// one is destroyed, so m_GUI never refers to a half-built skin.
    /// </summary>
    public static void Recreate()
    {
        if (!bUseStartGameSkin)
        {
            isSkinDirty = false;
            GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
            CreateSkin(skin, "gameskin_asset");
            UnityEngine.Object.DestroyImmediate(m_GUI);
            m_GUI = skin;
        }
    }

    /// <summary>
    /// Drops the current skin and rebuilds at once, so while playing the start skin is active on
    /// return.
    /// </summary>
    public static void ResetDefaultSkin()
    {
        UnityEngine.Object.DestroyImmediate(m_GUI);
        m_GUI = null;
        bUseStartGameSkin = true;
        GetSkin();
    }

    public static GUISkin GetSkin()
    {
        if (m_GUI == null)
        {
            string skin_name = "gameskin_asset";
            // Outside play mode the game skin is built whatever bUseStartGameSkin says.
            if (bUseStartGameSkin && Application.isPlaying)
            {
                skin_name = "startguiskin_asset";   
            }

            m_GUI = ScriptableObject.CreateInstance<GUISkin>();
            // "startguiskin_asset" becomes "startguiskin". SaveSkinToFile(GUISkin) relies on this
            // name to pick its folder and file name.
            m_GUI.name = skin_name.Replace("_asset", "");
            CreateSkin(m_GUI, skin_name);
        }

        return m_GUI;
    }

    private static void CreateSkin(GUISkin skin, string name_skin)
    {
        isBuildingSkin = true;
        // The returned count caps how many leftover entries may become custom styles.
        int count_custom = CreateSkinFromFile(name_skin);

    
        List<GUIStyle> listStyle = new List<GUIStyle>();
        
        // Enumerating a GUISkin yields its built-in styles too. A built-in named in styleDict is
        // initialised in place (ss is the same object) and its entry removed. For example, with
        // entries "button" and "labelchatm", only "labelchatm" is left for the custom list.
        foreach (GUIStyle s in skin)
        {
            string style_name = s.name;
            if (styleDict.ContainsKey(style_name))
            {
                GUIStyle ss = s;
                styleDict[style_name].Init(ref ss);
                styleDict.Remove(style_name);
            }
        }

        int idx = 0;
        foreach (KeyValuePair<string, StyleEntry> kvp in styleDict)
        {  

            // Once count_custom styles are added, the next leftover entry is reported and the loop
            // stops, so later entries are not added.
            if (idx < count_custom)
            {
                GUIStyle style = new GUIStyle();
                style.name = kvp.Key;
                kvp.Value.Init(ref style);
                listStyle.Add(style);
                ++idx;
            }
            else
            {
                ErrorReportException.SentFormattedMSG("ERROR invalid idx >= count_custom" + idx + " " + count_custom, string.Empty);
                break;
            }
        }

        // customStyles is replaced as a whole, so styles appended earlier with AddStyle do not
        // survive a rebuild.
        styleDict.Clear();
        skin.customStyles = listStyle.ToArray();
        isBuildingSkin = false;
        ResourceCache.screenCache.Clear();
    }

    /// <summary>
    /// Destroys the skin so the next GetSkin rebuilds it, and empties the scratch table.
    /// </summary>
    public static void Release()
    {
        if (m_GUI != null)
        {
            UnityEngine.Object.DestroyImmediate(m_GUI);
            m_GUI = null;
        }

        if (World.UseResources == false)
        {
            styleDict.Clear();
        }
        else
        {
            styleDict.Clear();
        }
    }

    /// <summary>
    /// Layout: int total style count, int custom style count, then one SaveStyleToFile record per
    /// style.
    /// </summary>
    public static void SaveSkinToFile(GUISkin skin, string path)
    {
        string file_part = "/" + skin.name + "_asset.bytes";

        string readFilepath = path + file_part;

        if (File.Exists(readFilepath))
        {
            File.Delete(readFilepath);
        }

        using (FileStream fs = new FileStream(readFilepath, FileMode.Create))
        {
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                int max = 0;
                // Placeholder for the total, patched after the loop.
                bw.Write(max); 
                max = skin.customStyles.Length;
                bw.Write(max);
                max = 0;

                // The enumerator yields built-in and custom styles. With 20 built-ins and 3 custom
                // styles, the header becomes 23 and 3.
                IEnumerator iter = skin.GetEnumerator();
                while (iter.MoveNext())
                {
                    SaveStyleToFile((GUIStyle)iter.Current, bw);
                    ++max;
                }
                // Rewinds to overwrite the placeholder with the number of records written.
                bw.BaseStream.Position = 0;
                bw.Write(max);
            }
        }
        
        Debug.LogWarning("GUISkin...." + readFilepath);
    }

    public static void SaveSkinToFile(GUISkin skin)
    {
        string file_part = "/" + skin.name + "_asset.bytes";
        // Same format as the overload above; only the destination differs.
        string readFilepath = Application.dataPath + "/gamedata/screendefault/" + file_part;
        // Case-insensitive match against the name GetSkin gives the start skin, which goes under
        // Resources rather than gamedata.
        if (skin.name.ToLower() == "startguiskin")
        {
            readFilepath = Application.dataPath + "/Resources/screendefault/" + file_part;
        }
        string cachedFilepath = ResourcesProc.GetCachedDirectory() + file_part;

        if (File.Exists(readFilepath))
        {
            File.Delete(readFilepath);
        }

        using (FileStream fs = new FileStream(readFilepath, FileMode.Create))
        {
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                int max = 0;
				bw.Write(max); 
                max = skin.customStyles.Length;
				bw.Write(max);
                max = 0;

                IEnumerator iter = skin.GetEnumerator();
                while (iter.MoveNext())
                {
                    SaveStyleToFile((GUIStyle)iter.Current, bw);
					++max;
                }
                bw.BaseStream.Position = 0;
				bw.Write(max);
            }
        }

        // Overwrites any cached copy so the cache matches the file just written.
        File.Copy(readFilepath, cachedFilepath, true);
        if(World.UseDebugLog)
            Debug.LogWarning("GUISkin...." + cachedFilepath);
    }


    /// <summary>
    /// Textures and fonts are stored by name only, with an empty string when absent. Each name is a
    /// length-prefixed BinaryWriter string.
    /// </summary>
    private static void SaveStyleToFile(GUIStyle st, BinaryWriter bw)
    {
        bw.Write(st.name);
        bw.Write(st.normal.background == null ? string.Empty : st.normal.background.name);
        ColorSerializer.WriteColor(st.normal.textColor, ref bw);
        bw.Write(st.hover.background == null ? string.Empty : st.hover.background.name);
        ColorSerializer.WriteColor(st.hover.textColor, ref bw);
        bw.Write(st.active.background == null ? string.Empty : st.active.background.name);
        ColorSerializer.WriteColor(st.active.textColor, ref bw);
        bw.Write(st.focused.background == null ? string.Empty : st.focused.background.name);
        ColorSerializer.WriteColor(st.focused.textColor, ref bw);

        bw.Write(st.onNormal.background == null ? string.Empty : st.onNormal.background.name);
        ColorSerializer.WriteColor(st.onNormal.textColor, ref bw);
        bw.Write(st.onHover.background == null ? string.Empty : st.onHover.background.name);
        ColorSerializer.WriteColor(st.onHover.textColor, ref bw);
        bw.Write(st.onActive.background == null ? string.Empty : st.onActive.background.name);
        ColorSerializer.WriteColor(st.onActive.textColor, ref bw);
        bw.Write(st.onFocused.background == null ? string.Empty : st.onFocused.background.name);
        ColorSerializer.WriteColor(st.onFocused.textColor, ref bw);


        // Each RectOffset is four ints in the order top, bottom, left, right.
        bw.Write(st.border.top);
        bw.Write(st.border.bottom);
        bw.Write(st.border.left);
        bw.Write(st.border.right);

        bw.Write(st.padding.top);
        bw.Write(st.padding.bottom);
        bw.Write(st.padding.left);
        bw.Write(st.padding.right);

        bw.Write(st.margin.top);
        bw.Write(st.margin.bottom);
        bw.Write(st.margin.left);
        bw.Write(st.margin.right);

        bw.Write(st.overflow.top);
        bw.Write(st.overflow.bottom);
        bw.Write(st.overflow.left);
        bw.Write(st.overflow.right);

        if (st.font == null)
        {
            bw.Write(string.Empty);
        }
        else
        {
            bw.Write(st.font.name);
        }

        // Enums go out as Int32 values and are cast back on reading.
        bw.Write((int)st.imagePosition);
        bw.Write((int)st.alignment);
        bw.Write(st.wordWrap);
        bw.Write((int)st.clipping);
        bw.Write(st.contentOffset.x);
        bw.Write(st.contentOffset.y);

        bw.Write(st.fixedWidth);
        bw.Write(st.fixedHeight);
        bw.Write(st.fontSize);
        bw.Write((int)st.fontStyle);
        bw.Write(st.stretchWidth);
        bw.Write(st.stretchHeight);
    }

    /// <summary>
    /// Reads one record in SaveStyleToFile's order and stores it in styleDict. Every texture and
    /// font name is also added once as a key of m_Preload.
    /// </summary>
    private static void ReadStyleFromFile(BinaryReader bw, Dictionary<string, string> m_Preload)
    {
        StyleEntry st = new StyleEntry();
        st.name = bw.ReadString();
        st.normalBackground = bw.ReadString();
        if(!m_Preload.ContainsKey(st.normalBackground))
            m_Preload.Add(st.normalBackground, string.Empty);
        st.normalTextColor = ColorSerializer.ReadColor(ref bw);
        st.hoverBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.hoverBackground))
            m_Preload.Add(st.hoverBackground, string.Empty);
        st.hoverTextColor = ColorSerializer.ReadColor(ref bw);
        st.activeBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.activeBackground))
            m_Preload.Add(st.activeBackground, string.Empty);
        st.activeTextColor = ColorSerializer.ReadColor(ref bw);
        st.focusedBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.focusedBackground))
            m_Preload.Add(st.focusedBackground, string.Empty);
        st.focusedTextColor = ColorSerializer.ReadColor(ref bw);


        st.onnormalBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.onnormalBackground))
            m_Preload.Add(st.onnormalBackground, string.Empty);
        st.onnormalTextColor = ColorSerializer.ReadColor(ref bw);
        st.onhoverBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.onhoverBackground))
            m_Preload.Add(st.onhoverBackground, string.Empty);
        st.onhoverTextColor = ColorSerializer.ReadColor(ref bw);
        st.onactiveBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.onactiveBackground))
            m_Preload.Add(st.onactiveBackground, string.Empty);
        st.onactiveTextColor = ColorSerializer.ReadColor(ref bw);
        st.onfocusedBackground = bw.ReadString();
        if (!m_Preload.ContainsKey(st.onfocusedBackground))
            m_Preload.Add(st.onfocusedBackground, string.Empty);
        st.onfocusedTextColor = ColorSerializer.ReadColor(ref bw);


        st.border = new RectOffset();
        st.border.top = bw.ReadInt32();
        st.border.bottom = bw.ReadInt32();
        st.border.left = bw.ReadInt32();
        st.border.right = bw.ReadInt32();

        st.padding = new RectOffset();
        st.padding.top = bw.ReadInt32();
        st.padding.bottom = bw.ReadInt32();
        st.padding.left = bw.ReadInt32();
        st.padding.right = bw.ReadInt32();

        st.margin = new RectOffset();
        st.margin.top = bw.ReadInt32();
        st.margin.bottom = bw.ReadInt32();
        st.margin.left = bw.ReadInt32();
        st.margin.right = bw.ReadInt32();

        st.overflow = new RectOffset();
        st.overflow.top = bw.ReadInt32();
        st.overflow.bottom = bw.ReadInt32();
        st.overflow.left = bw.ReadInt32();
        st.overflow.right = bw.ReadInt32();

        st.font = bw.ReadString();
        // Style "labelchatm" always gets font "font_6", whatever the file says.
        if (st.name.ToLower().Trim() == "labelchatm")
            st.font = "font_6";
        if (!m_Preload.ContainsKey(st.font))
        {
            // "arial" is not preloaded because Init loads "font_6" in its place.
            if (st.font.ToLower() != "arial")
                m_Preload.Add(st.font, string.Empty);
        }

        int i = bw.ReadInt32();
        st.imagePosition = (ImagePosition)i;
        i = bw.ReadInt32();
        st.alignment = (TextAnchor)i;
        st.wordWrap = bw.ReadBoolean();
        i = bw.ReadInt32();
        st.textClipping = (TextClipping)i;
        // Components can be set one at a time because contentOffset is a field of a class.
        st.contentOffset.x = bw.ReadSingle();
        st.contentOffset.y = bw.ReadSingle();

        st.fixedWidth = bw.ReadSingle();
        st.fixedHeight = bw.ReadSingle();
        st.fontSize = bw.ReadInt32();
        i = bw.ReadInt32();
        st.fontStyle = (FontStyle)i;
        st.stretchWidth = bw.ReadBoolean();
        st.stretchHeight = bw.ReadBoolean();

        // A repeated name is reported and the later record replaces the earlier one.
        if (styleDict.ContainsKey(st.name))
        {
            ErrorReportException.SentFormattedMSG("DUPLICATE Add : " + st.name, "SkinMngr");
            styleDict[st.name] = st;
        }
        else
            styleDict.Add(st.name, st);
    }

    /// <summary>
    /// Lowercases the name of the passed style itself before copying, so the caller's style changes
    /// too.
    /// </summary>
    public static GUIStyle CloneStyle(GUIStyle style)
    {
        style.name = style.name.ToLower();
        GUIStyle st = new GUIStyle(style);
        return st;
    }

    public static GUIStyle GetCloneStyle(string styleName, GUIStyle assign)
    {
        GUIStyle st = GetStyle(styleName, assign);
        return CloneStyle(st);
    }

    /// <summary>
    /// The name is lowercased before lookup. A miss returns a fresh style named "NewStyle" that is
    /// not added to the skin, so each miss yields a new object.
    /// </summary>
    public static GUIStyle GetStyle(string styleName, GUIStyle assign)
    {
        styleName = styleName.ToLower();
        GUISkin skin = StyleSkinManager.GetSkin();
        GUIStyle st = skin.FindStyle(styleName);

        if (st == null)
        {
            st = new GUIStyle();
            st.name = "NewStyle";
        }


        return st;
    }

    /// <summary>
    /// A null style is ignored. The array is grown by one and assigned back, because changing the
    /// returned array alone does not update the skin. Names are not checked for duplicates.
    /// </summary>
    public static void AddStyle(GUIStyle addedStyle)
    {
        if (null == addedStyle)
            return;

        GUISkin skin = StyleSkinManager.GetSkin();

        GUIStyle[] newArray = skin.customStyles;
        Array.Resize(ref newArray, skin.customStyles.Length + 1);
        newArray[newArray.Length - 1] = addedStyle;
        skin.customStyles = newArray;
    }

    public partial class StyleEntry
    {
        /// <summary>
        /// Background fields hold resource names passed to ResourceCache.Load, or an empty string
        /// for none.
        /// </summary>
        public string normalBackground;
        public Color normalTextColor;
        public string hoverBackground;
        public Color hoverTextColor;
        public string activeBackground;
        public Color activeTextColor;
        public string focusedBackground;
        public Color focusedTextColor;

        public string onnormalBackground;
        public Color onnormalTextColor;
        public string onhoverBackground;
        public Color onhoverTextColor;
        public string onactiveBackground;
        public Color onactiveTextColor;
        public string onfocusedBackground;
        public Color onfocusedTextColor;
        /// <summary>
        /// Init assigns these RectOffset objects by reference, so entry and style share them.
        /// </summary>
        public RectOffset border;
        public RectOffset padding;
        public RectOffset margin;
        public RectOffset overflow;
        /// <summary>
        /// Must not be null, since Init calls ToLower on it. "arial" in any case is swapped for
        /// "font_6".
        /// </summary>
        public string font;
        public ImagePosition imagePosition;
        public TextAnchor alignment;
        public bool wordWrap;
        public TextClipping textClipping;
        public Vector2 contentOffset;
        public float fixedWidth;
        public float fixedHeight;
        public int fontSize;
        public FontStyle fontStyle;
        public bool stretchWidth;
        public bool stretchHeight;
        public string name;
        public bool m_Custom;

        /// <summary>
        /// Copies every field onto st. Text colours and layout values are always overwritten, while
        /// backgrounds and fonts change only when a name is given.
        /// </summary>
        internal void Init(ref GUIStyle st)
        {
            st.name = name;
            // An empty name leaves the existing background, so a built-in style keeps its default
            // background.
            if (normalBackground != string.Empty)
            {
                // The callback carries OnBackgroundLoaded together with the target state, so the
                // loader can reach that state.
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.normal);
                st.normal.background = (Texture2D)ResourceCache.Load(normalBackground, notyfy);
            }
            st.normal.textColor = normalTextColor;
            if (hoverBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.hover);
                st.hover.background = (Texture2D)ResourceCache.Load(hoverBackground, notyfy);
            }
            st.hover.textColor = hoverTextColor;
            if (activeBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.active);
                st.active.background = (Texture2D)ResourceCache.Load(activeBackground, notyfy);
            }
            st.active.textColor = activeTextColor;
            if (focusedBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.focused);
                st.focused.background = (Texture2D)ResourceCache.Load(focusedBackground, notyfy);
            }
            st.focused.textColor = focusedTextColor;


            if (onnormalBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.onNormal);
                st.onNormal.background = (Texture2D)ResourceCache.Load(onnormalBackground, notyfy);
            }
            st.onNormal.textColor = onnormalTextColor;
            if (onhoverBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.onHover);
                st.onHover.background = (Texture2D)ResourceCache.Load(onhoverBackground, notyfy);
            }
            st.onHover.textColor = onhoverTextColor;
            if (onactiveBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.onActive);
                st.onActive.background = (Texture2D)ResourceCache.Load(onactiveBackground, notyfy);
            }
            st.onActive.textColor = onactiveTextColor;
            if (onfocusedBackground != string.Empty)
            {
                ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), st.onFocused);
                st.onFocused.background = (Texture2D)ResourceCache.Load(onfocusedBackground, notyfy);
            }
            st.onFocused.textColor = onfocusedTextColor;


            st.border = border;
            st.padding = padding;
            st.margin = margin;
            st.overflow = overflow;

            // An empty font name keeps the style's current font; any other non-arial name is
            // loaded with OnFontLoaded as its callback.
            if (font.ToLower() != "arial")
            {
                if (font != string.Empty)
                {
                    ResourceCallback notyfy = new ResourceCallback(new LoadCallback(OnFontLoaded), st);
                    st.font = (Font)ResourceCache.Load(font, notyfy);
                }
            }
            else
            {
                // Loaded without a callback, unlike every other resource requested here.
                st.font = (Font)ResourceCache.Load("font_6");
            }

            st.imagePosition = imagePosition;
            st.alignment = alignment;
            st.wordWrap = wordWrap;
            st.clipping = textClipping;
            st.contentOffset = contentOffset;

            st.fixedWidth = fixedWidth;
            st.fixedHeight = fixedHeight;
            st.fontSize = fontSize;
            st.fontStyle = fontStyle;
            st.stretchWidth = stretchWidth;
            st.stretchHeight = stretchHeight;
        }
    }
}
