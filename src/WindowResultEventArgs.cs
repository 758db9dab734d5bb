/*
 * Event data carrying a single win flag, set once when constructed.
 */
using System;

internal class WindowResultEventArgs : EventArgs
{
    internal bool win;
    internal WindowResultEventArgs(bool _status)
    {
        win = _status;
    }
}
