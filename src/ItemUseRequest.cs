/*
 * Holds an item and a use flag; Owner is left for callers to set.
 */
using IxtaFen;
using UnityEngine;

internal class ItemUseRequest
{
	internal DraggedItem Owner;
	internal Item Item;
	internal bool Use = true;
	internal ItemUseRequest(Item it, bool use)
	{
		Item = it;
		Use = use;
	}
}
