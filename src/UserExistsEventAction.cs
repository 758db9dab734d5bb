internal class UserExistsEventAction : Action
{
    internal UserExistsEventAction(bool user_exists, System.EventHandler e)
    {
        if (e != null)
        {
            e.Invoke((object)user_exists, (System.EventArgs)null);
        }
    }
}
