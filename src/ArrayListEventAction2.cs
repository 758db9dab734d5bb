/// <summary>
/// Passes the ArrayList to the handler, if one is given, as sender with null event args.
/// </summary>
internal class ArrayListEventAction2 : Action
{
    internal ArrayListEventAction2(System.Collections.ArrayList ht_table, System.EventHandler evnt)
    {
        if (evnt != null)
        {
            evnt.Invoke(ht_table, null);
        }
    }
}
