/*
 * Event arguments that carry one text message, set at construction.
 */
using System;
using UnityEngine;
//=============================================================================

class MessageEventArgs : EventArgs
{
	internal string Message;
	
	internal MessageEventArgs(string msg)
	{
		Message = msg;
	}
}
