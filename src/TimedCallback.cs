using System;

/// <summary>
/// A running timer: seconds left (remaining) of a given length; when it runs out the packet is sent with the handler
/// (queued on World.PendingPackets for the main loop), or the handler is called when there is no packet.
/// </summary>
internal class TimedCallback
{
	internal float remaining;
	internal float length;
	internal EventHandler callback;
	internal Packet packet;

	/// <summary>
	/// val is the starting seconds left and len the full length, for example 30 of 60.
	/// </summary>
	internal TimedCallback(float val, float len, EventHandler handler, Packet pc)
	{
		remaining = val;
		length = len;
		callback = handler;
		packet = pc;
	}

	/// <summary>Counts the elapsed seconds off; true when the timer has just run out.</summary>
	internal bool Tick(float elapsed)
	{
		// A timer that has already run out never fires again.
		if (remaining <= 0f)
		{
			return false;
		}
		remaining -= elapsed;
		if (remaining > 0f)
		{
			return false;
		}
		// Clamped to 0 so an overshoot never reads negative. A packet takes precedence over the
		// handler.
		remaining = 0f;
		if (packet != null)
		{
			World.PendingPackets.Enqueue(this);
		}
		else if (callback != null)
		{
			callback(this, EventArgs.Empty);
		}
		return true;
	}
}
