/*
 * Keeps the last click's time, slot and source so that a following click can be checked as a
 * double click.
 */
using UnityEngine;

internal class DoubleClickInfo
{
    public const float TIME_DBL_CLICK = 1.5f;
    internal float lastClickTime;
    internal int lastSlot;
    internal ItemLocation lastSource;

    internal DoubleClickInfo()
    {
        this.lastSlot = -1;
        this.lastClickTime = Time.time;
    }
}
