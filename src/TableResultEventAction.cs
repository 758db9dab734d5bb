/// <summary>
/// Passes the table to the handler, if one is given, as sender with null event args.
/// </summary>
internal class TableResultEventAction : Action
{
    internal TableResultEventAction(System.Collections.Generic.Dictionary<string, object> tbl, System.EventHandler ev)
    {
        if (ev != null)
        {
            ev.Invoke(tbl, null);
        }
    }
}
