/*
 * Hands the ArrayList to the handler as its sender; a null handler means nothing happens.
 */
using System.Collections;


internal class ArrayListEventAction : Action
{
	internal ArrayListEventAction(ArrayList dic, System.EventHandler e)
	{
		if (e != null)
		{
			e.Invoke(dic, null);
		}
	}
}
