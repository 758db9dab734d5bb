/*
 * Per-object screen-switch settings; by default enabled, destroying and saving the previous
 * screen, not a dialog.
 */
using System;
using UnityEngine;

internal class GotoSubScene : MonoBehaviour
{
    public ScreenId m_Screen;

    public Boolean m_Use;
    public Boolean m_DestroyPrev;
    public Boolean m_SavePrev;
    public Boolean m_Dialog;

    public GotoSubScene()
    {
        m_Use = true;
        m_DestroyPrev = true;
        m_SavePrev = true;
    }
}
