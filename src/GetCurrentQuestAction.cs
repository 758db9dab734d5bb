internal class GetCurrentQuestAction : Action
{
    internal GetCurrentQuestAction(System.Collections.Generic.Dictionary<string, object> dic, System.EventHandler e)
    {
        if (World.UseDebugLog)
        {
            UnityEngine.Debug.LogWarning((object)"ActionGetCurrentQuest.....");
        }

        if (e != null)
        {
            if (World.UseDebugLog)
            {
                UnityEngine.Debug.LogWarning((object)"ActionGetCurrentQuest..... EVENT");
            }

            e.Invoke((object)dic, (System.EventArgs)null);
        }
    }
}
