/*
 * Hands the dictionary to the handler as its sender; a null handler does nothing.
 */
using System.Collections.Generic;


internal class DictionaryEventAction : Action
{
	internal DictionaryEventAction(Dictionary<string, object> dic, System.EventHandler e)
	{
		if (e != null)
		{
			e.Invoke(dic, null);
		}
	}
}
