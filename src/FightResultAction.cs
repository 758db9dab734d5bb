/*
 * Forwards the fight result table to the handler as its sender, logging markers first when debug
 * logging is enabled.
 */
using System.Collections.Generic;


internal class FightResultAction : Action
{
	private Dictionary<string, object> table;

	internal FightResultAction(Dictionary<string, object> tbl, System.EventHandler evnt)
	{
		if (World.UseDebugLog)
		{
			UnityEngine.Debug.LogError("ActionFightResult !!!!!!!! ");
		}
		if (evnt != null)
		{
			if (World.UseDebugLog)
			{
				UnityEngine.Debug.Log("EVENTTT");
			}
			evnt.Invoke(tbl, null);
		}
	}
}
