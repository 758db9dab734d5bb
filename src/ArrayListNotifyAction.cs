/// <summary>
/// Hands the ArrayList to the handler, if any, as the sender, with null event args.
/// </summary>
internal class ArrayListNotifyAction : Action
{
    internal ArrayListNotifyAction(System.Collections.ArrayList ht_table, System.EventHandler evnt)
    {
        if (evnt != null)
        {
            evnt.Invoke(ht_table, null);
        }
    }
}
