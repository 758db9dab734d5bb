/// <summary>Told when a timer of the given kind changes.</summary>
internal delegate void EventRequest(TimerKind tm);
