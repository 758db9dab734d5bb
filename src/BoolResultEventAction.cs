/// <summary>
/// Passes the boxed bool to the handler, if any, as sender with null args.
/// </summary>
internal class BoolResultEventAction : Action
{
    internal BoolResultEventAction(bool result, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke(result, null);
        }
    }
}
