using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The half of StyleSkinManager that reads a skin file (the format SaveSkinToFile writes) and the one-argument forms.
public partial class StyleSkinManager
{
    public static GUIStyle GetStyle(string styleName)
    {
        return GetStyle(styleName, null);
    }

    public static GUIStyle GetCloneStyle(string styleName)
    {
        return GetCloneStyle(styleName, null);
    }

    // Reads the styles of a skin file into styleDict; returns how many custom styles the skin has.
    private static int CreateSkinFromFile(string name_skin)
    {
        TextAsset asset = ResourceCache.Load(name_skin) as TextAsset;
        if (asset == null)
        {
            asset = Resources.Load("screendefault/" + name_skin) as TextAsset;
        }
        if (asset == null)
        {
            return 0;
        }
        Dictionary<string, string> preload = new Dictionary<string, string>();
        using (BinaryReader br = new BinaryReader(new MemoryStream(asset.bytes)))
        {
            int count = br.ReadInt32();
            int count_custom = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ReadStyleFromFile(br, preload);
            }
            return count_custom;
        }
    }

    public partial class StyleEntry
    {
        private static void OnBackgroundLoaded(Object assign, ResourceCallback wd)
        {
            ((GUIStyleState)wd.m_Params).background = assign as Texture2D;
        }

        private static void OnFontLoaded(Object assign, ResourceCallback wd)
        {
            ((GUIStyle)wd.m_Params).font = assign as Font;
        }
    }
}
