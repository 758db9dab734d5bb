/*
 * Builds an opponent PlayerData from the info table. It initializes the opponent, applies the user
 * table, stores state as lastError and loads items only when user_items is present. The opponent
 * is then passed to the handler as sender.
 */
using System.Collections.Generic;


internal class OpponentLoadAction : Action
{
	internal OpponentLoadAction(Dictionary<string, object> info, System.EventHandler e, bool from_vars)
	{
		PlayerData opponent = new PlayerData(BattleSide.opponent);

        PlayerData.Initialize(opponent);
		// opponent, its user entry, opponent_items and state must all be present, or a lookup
		// throws.
		Dictionary<string, object> dic = (Dictionary<string, object>)info["opponent"];
		Dictionary<string, object> dic2 = (Dictionary<string, object>)dic["user"];
		Dictionary<string, object> dic3 = (Dictionary<string, object>)info["opponent_items"];
		opponent.lastError = (string)info["state"];
		opponent.ApplyUserTable(dic2, from_vars);
		if (dic3.ContainsKey("user_items"))
		{
			opponent.LoadItems(dic3);
		}
		if (e != null)
		{
			e.Invoke(opponent, null);
		}
	}
}
