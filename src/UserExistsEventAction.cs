/// <summary>
/// Passes the boxed user-exists flag to the handler, if any, as sender with null args.
/// </summary>
internal class UserExistsEventAction : Action
{
    internal UserExistsEventAction(bool user_exists, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke(user_exists, null);
        }
    }
}
