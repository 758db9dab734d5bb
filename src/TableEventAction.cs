/// <summary>
/// Passes the dictionary to the handler, if any, as sender with null event args.
/// </summary>
internal class TableEventAction : Action
{
    internal TableEventAction(System.Collections.Generic.Dictionary<string, object> ht_table, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke(ht_table, null);
        }
    }
}
