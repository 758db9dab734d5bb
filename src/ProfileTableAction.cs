/*
 * Stores the table and handler first, because BuildPlayer runs right after and uses them.
 */
using System.Collections.Generic;



internal partial class ProfileTableAction : Action
{
	private Dictionary<string, object> table;

	private System.EventHandler callback;

	internal ProfileTableAction(Dictionary<string, object> tbl, System.EventHandler evnt)
	{
		callback = evnt;
		table = tbl;
		BuildPlayer();
	}
}
