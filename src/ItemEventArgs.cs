/*
 * Event arguments that carry one Item to event handlers.
 */
using System;
using UnityEngine;
using DateTime = System.DateTime;
using Debug = UnityEngine.Debug;
using IxtaFen;


class ItemEventArgs: System.EventArgs
{
	public Item m_Item;
	internal ItemEventArgs( Item it)
	{
		m_Item=it;
	}
}
