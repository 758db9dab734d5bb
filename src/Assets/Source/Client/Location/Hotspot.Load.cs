using UnityEngine;

// The half of Hotspot that finishes it once its texture is in, and turns the highlight off.
internal partial class Hotspot
{
    /// <summary>
    /// Load callback. The build context travels in m_Params, and the texture must be stored on it
    /// before Create runs.
    /// </summary>
    private static void BuildHotSpot(Object assigned, ResourceCallback wd)
    {
        HotspotBuildContext wc = (HotspotBuildContext)wd.m_Params;
        wc.pl.HotspotTexture = (Texture2D)assigned;
        Create(wc);
    }

    /// <summary>
    /// _Hot is reset on the shared material, so every renderer using that material is affected.
    /// Destroyed renderers compare equal to null and are skipped.
    /// </summary>
    private static void HLOff()
    {
        foreach (MeshRenderer mr in RendererHistory)
        {
            if (mr != null)
            {
                mr.sharedMaterial.SetFloat("_Hot", 0f);
            }
        }
        RendererHistory.Clear();
    }
}
