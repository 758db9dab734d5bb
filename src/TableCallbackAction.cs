internal class TableCallbackAction : Action
{
    /// <summary>
    /// Calls the handler with the table as sender and null args. Without a handler nothing happens.
    /// </summary>
    internal TableCallbackAction(System.Collections.Generic.Dictionary<string, object> ht_table, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke(ht_table, null);
        }
    }
}
