/// <summary>
/// Passes the quest dictionary to the handler, if any, as sender with null args, and logs a warning
/// at entry and before invoking when debug logging is on.
/// </summary>
internal class GetCurrentQuestAction : Action
{
    internal GetCurrentQuestAction(System.Collections.Generic.Dictionary<string, object> dic, System.EventHandler e)
    {
        if (World.UseDebugLog)
        {
            UnityEngine.Debug.LogWarning("ActionGetCurrentQuest.....");
        }

        if (e != null)
        {
            if (World.UseDebugLog)
            {
                UnityEngine.Debug.LogWarning("ActionGetCurrentQuest..... EVENT");
            }

            e.Invoke(dic, null);
        }
    }
}
