/*
 * Event arguments that carry Confirmed and Cancelled handlers for a dialog's two outcomes.
 */
using System;
using UnityEngine;
//==============================================================================
class DialogEventArgs : EventArgs
{
	internal EventHandler Confirmed;
	internal EventHandler Cancelled;
	
	public DialogEventArgs()
	{
	}
}
