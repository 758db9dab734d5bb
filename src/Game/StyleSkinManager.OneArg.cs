using UnityEngine;

// The one-argument forms the GUI code calls.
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
}
