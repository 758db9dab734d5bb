using System;
using System.Collections.Generic;

// The game's running timers (fight, quest, guard, digging, slot machine), counted down once a second.
internal partial class TimerManager
{
	private DateTime lastUpdate = DateTime.Now;

	internal void SetTimerLocked(TimerKind tm, float val, float len, EventHandler evnt)
	{
		// Locks the timer table; SetTimer alone does not lock.
		lock (timers)
		{
			SetTimer(tm, val, len, evnt);
		}
	}

	// The timer's whole length.
	internal float GetTimerLength(TimerKind tm)
	{
		return timers.ContainsKey(tm) ? timers[tm].length : 0f;
	}

	internal float GetItem(TimerKind tm)
	{
		return GetRemainingSeconds(tm);
	}

	// Whether the timer may start now; when another blocks it, the blocking one's screen is shown.
	internal bool dqq(TimerKind tm)
	{
		return CanStartTimer(tm, false);
	}

	internal static void AddRequest(EventRequest e)
	{
		// A static event, so its listeners are shared by every TimerManager.
		StaticTimerChanged += e;
	}

	internal static void RemoveRequest(EventRequest e)
	{
		StaticTimerChanged -= e;
	}

	// Counts the time gone since the last call off every timer (a run-out one has then sent its packet or called
	// its handler, and is dropped) and tells who listens.
	internal void UpdateAllTimers()
	{
		DateTime now = DateTime.Now;
		// Wall time since the last call. The first call counts from construction.
		float elapsed = (float)(now - lastUpdate).TotalSeconds;
		lastUpdate = now;
		List<TimerKind> running = new List<TimerKind>();
		lock (timers)
		{
			timerValue = 0f;
			List<TimerKind> done = new List<TimerKind>();
			foreach (KeyValuePair<TimerKind, TimedCallback> pair in timers)
			{
				// A timer already at zero also counts as done, so one set to a negative value is
				// dropped without firing.
				if (pair.Value.Tick(elapsed) || pair.Value.remaining <= 0f)
				{
					done.Add(pair.Key);
				}
				// Timers that ran out stay in this list, so listeners hear of them one last time.
				running.Add(pair.Key);
				// timerValue ends as the longest remaining time.
				timerValue = Math.Max(timerValue, pair.Value.remaining);
			}
			foreach (TimerKind tm in done)
			{
				timers.Remove(tm);
			}
		}
		// Listeners are called outside the lock.
		foreach (TimerKind tm in running)
		{
			if (StaticTimerChanged != null)
			{
				StaticTimerChanged(tm);
			}
		}
		if (running.Count > 0 && TimeTextChanged != null)
		{
			TimeTextChanged(FormatTime(timerValue));
		}
	}
}
