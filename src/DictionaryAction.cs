/*
 * Hands a dictionary to a callback at once: the constructor calls the handler synchronously,
 * passing the table as sender and null as the arguments.
 */
using IxtaFen;
using System;
using System.Collections.Generic;

internal class DictionaryAction : Action
{
	private Dictionary<string, object> table;

	private EventHandler handler;

	internal DictionaryAction(Dictionary<string, object> tbl, EventHandler evnt)
	{
		this.handler = evnt;
		this.table = tbl;
		if (this.handler != null)
		{
			this.handler(this.table, null);
		}
	}
}
