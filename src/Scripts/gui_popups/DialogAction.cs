/*
 * Internal actions a dialog can end with: close, ok or repeat.
 */
using UnityEngine;

internal enum DialogAction
{
    close,
    ok,
    repeat,
};
