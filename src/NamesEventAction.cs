internal class NamesEventAction : Action
{
    /// <summary>
    /// Runs in the constructor; the list goes to e as sender, and a null e is skipped.
    /// </summary>
    internal NamesEventAction(System.Collections.ArrayList names, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke(names, null);
        }
    }
}
