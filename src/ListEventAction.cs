internal class ListEventAction : Action
{
    internal ListEventAction(System.Collections.ArrayList list, System.EventHandler e)
    {
        // The handler runs at once, inside the constructor, with the list as sender.
        if (e != null)
        {
            e.Invoke(list, null);
        }
    }
}
