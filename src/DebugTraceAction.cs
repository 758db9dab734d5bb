/*
 * Logs a marker line when debug logging is on, then hands the table to the handler.
 */
using System.Collections.Generic;
using UnityEngine;


internal class DebugTraceAction : Action
{
	internal DebugTraceAction(Dictionary<string, object> ht_table, System.EventHandler e)
	{
		if (World.UseDebugLog)
		{
			Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
		}
		if (e != null)
		{
			e.Invoke(ht_table, null);
		}
	}
}
