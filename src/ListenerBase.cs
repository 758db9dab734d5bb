/*
 * Abstract base whose subclasses implement Activate and DeActivate; EventAction is an empty
 * handler with the event-handler signature.
 */
using System;

internal abstract class ListenerBase
{
    internal ListenerBase()
    {
    }

    internal abstract void Activate();
    internal abstract void DeActivate();

    // Event
    protected void EventAction(Object sender, EventArgs e)
    {
    }
}
