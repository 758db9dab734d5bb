/*
 * Keeps one countdown per timer kind in a dictionary, and answers running-state and remaining-time
 * queries from it. SetTimer creates each countdown with a packet chosen by kind. CanStartTimer
 * refuses to start while another of the first three kinds still has time left, and sends the
 * player to that timer's screen instead. Time scaling in World is turned on when a non-zero timer
 * is set and turned off once no timers remain.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.UI._2D;
using UnityEngine;

internal partial class TimerManager
{
    private Dictionary<TimerKind, TimedCallback> timers;
    private float timerValue;

    public TimerManager()
    {
        this.timers = new Dictionary<TimerKind, TimedCallback>();
    }

    internal static event EventRequest StaticTimerChanged;

    internal event TimeTextHandler TimeTextChanged;

    internal bool IsTimerRunning(TimerKind timer)
    {
        return (this.GetRemainingSeconds(timer) > 0f);
    }

    internal float GetTimerValue()
    {
        return this.timerValue;
    }

    // Whether the timer may start now (else the blocking one's screen is shown; saveprev keeps the way back).
    internal bool CanStartTimer(TimerKind timer, bool saveprev)
    {
        ScreenState2 content = saveprev ? new ScreenState2() : null;
        // Only kinds 0 to 2 are checked, cast from integers. The kind being started is skipped,
        // and the first other kind with time left decides which screen is shown.
        for (int i = 0; i < 3; i++)
        {
            TimerKind key = (TimerKind) i;
            if ((key != timer) && (this.GetRemainingSeconds(key) > 0f))
            {
                switch (key)
                {
                    case TimerKind.guard_timer:
                        World.IterateScreenStack();
                        World.ChangeScreen(ScreenId.guard, content);
                        World.ShowTimerBlockedPopup(TimerKind.guard_timer, timer);
                        return false;

                    case TimerKind.quest_timer:
                        World.ChangeScreen(ScreenId.quest, content);
                        World.ShowTimerBlockedPopup(TimerKind.quest_timer, timer);
                        return false;

                    case TimerKind.shrooms_cave_timer:
                        World.ChangeScreen(ScreenId.shroomsmine, content);
                        World.ShowTimerBlockedPopup(TimerKind.shrooms_cave_timer, timer);
                        return false;
                }
            }
        }
        return true;
    }

    internal string FormatTime(float m_TimerVal)
    {
        if (m_TimerVal > 0f)
        {
            // Rounds up to whole seconds, so 0.2 shows as 00:00:01 and 61.5 as 00:01:02. Zero or a
            // negative value gives the placeholder.
            return new TimeSpan(0, 0, Mathf.CeilToInt(m_TimerVal)).ToString();
        }
        return "--:--";
    }

    internal Packet CreateTimerPacket(TimerKind timer)
    {
        switch (timer)
        {
            case TimerKind.shrooms_cave_timer:
                return new BlankPacket();

            case TimerKind.guard_timer:
                return new BlankPacket();

            case TimerKind.quest_timer:
                return new BlankPacket();

            case TimerKind.fight_timer:
                return new PlayerInfoPacket2();

            case TimerKind.slot_timer:
                return new BlankPacket();
        }
        return null;
    }

    internal void SetTimer(TimerKind tm, float val, float len, EventHandler evnt)
    {
        // A val of zero clears the timer instead of setting one, and never turns time scaling on.
        if (!World.IsTimeScaled() && (val != 0f))
        {
            World.SetTimeScaled(true);
        }
        if (!this.timers.ContainsKey(tm) && (val != 0f))
        {
            TimedCallback op = new TimedCallback(val, len, evnt, this.CreateTimerPacket(tm));
            this.timers.Add(tm, op);
        }
        else if (val != 0f)
        {
            TimedCallback op2 = new TimedCallback(val, len, evnt, this.CreateTimerPacket(tm));
            this.timers[tm] = op2;
        }
        else
        {
            this.timers.Remove(tm);
        }
        // Once the last timer is gone, scaling is turned off and listeners receive the placeholder
        // text.
        if (this.timers.Count == 0)
        {
            World.SetTimeScaled(false);
        }
        if ((this.timers.Count == 0) && (this.TimeTextChanged != null))
        {
            this.TimeTextChanged(this.FormatTime(0f));
        }
    }

    internal float GetRemainingSeconds(TimerKind tm)
    {
        if (this.timers.ContainsKey(tm))
        {
            // A kind with no entry reports zero, which IsTimerRunning reads as not running.
            return this.timers[tm].remaining;
        }
        return 0f;
    }

    internal string GetRemainingText(TimerKind tm)
    {
        if (this.timers.ContainsKey(tm))
        {
            // Uses the same whole-second rounding as FormatTime, but a missing timer yields
            // "00:00" rather than "--:--".
            return new TimeSpan(0, 0, Mathf.CeilToInt(this.timers[tm].remaining)).ToString();
        }
        return "00:00";
    }
}
