/*
 * Abstract base for dialogs: subclasses supply window IDs, drawing, teardown and modal or replace
 * flags, while the base keeps a close handler, a visibility flag and a free Tag object.
 */
using System;
using UnityEngine;
using Object = System.Object;

abstract class DialogPolicy
{
    protected EventHandler close;
    internal ErrorDialog m_dialog;
	internal bool Visible = true;
    internal object Tag;
    internal abstract int GetWindowID();

    internal abstract int GetWndID();

    internal abstract void Draw();

    internal abstract void Destroy();

    internal abstract bool IsModal();

    internal abstract bool IsReplace();

    internal virtual void SetClose(EventHandler evnt)
    {
        close = evnt;
    }

    internal virtual bool ContainsWnd()
    {
        return true;
    }
}
