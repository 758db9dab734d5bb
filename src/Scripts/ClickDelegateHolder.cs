/*
 * Holds a click event delegate together with an associated target object.
 */
using UnityEngine;

internal class ClickDelegateHolder
{
	internal IxtaFen.ElementBase.ClickEventDelegate ClickHandler;
	internal object HandlerTarget;

	public ClickDelegateHolder()
	{
	}
}
