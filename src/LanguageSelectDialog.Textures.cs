/*
 * Four resource-load callbacks each put the loaded texture on one state (active, hover, normal,
 * disabled) of the button carried in the callback's m_Params, so one loader can fill every state
 * of a button.
 */
using IxtaFen;
using UnityEngine;

// The half of LanguageSelectDialog that puts each loaded flag picture on its button.
partial class LanguageSelectDialog
{
    /// <summary>
    /// m_Params must hold an RButton and the loaded object must be a Texture2D, or the cast throws;
    /// a null object simply clears that state's texture.
    /// </summary>
    private void OnActiveTextureLoaded(Object assigned, ResourceCallback wd)
    {
        ((RButton)wd.m_Params).TextureActive = (Texture2D)assigned;
    }

    private void OnHoverTextureLoaded(Object assigned, ResourceCallback wd)
    {
        ((RButton)wd.m_Params).TextureHover = (Texture2D)assigned;
    }

    private void OnNormalTextureLoaded(Object assigned, ResourceCallback wd)
    {
        ((RButton)wd.m_Params).TextureNormal = (Texture2D)assigned;
    }

    private void OnDisabledTextureLoaded(Object assigned, ResourceCallback wd)
    {
        ((RButton)wd.m_Params).TextureDisable = (Texture2D)assigned;
    }
}
