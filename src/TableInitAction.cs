/// <summary>
/// Initializes PriceTable from the table first, then passes the same table to the handler, if any,
/// as sender.
/// </summary>
internal class TableInitAction : Action
{
    internal TableInitAction(System.Collections.Generic.Dictionary<string, object> tbl, System.EventHandler e)
    {
        PriceTable.Init(tbl);
        if (e != null)
        {
            e.Invoke(tbl, null);
        }
    }
}
