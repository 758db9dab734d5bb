using System.Collections.Generic;

internal partial class ProfileTableAction
{
	/// <summary>Builds another player's hero from the profile table and hands it to the sender.</summary>
	private void BuildPlayer()
	{
		PlayerData player = new PlayerData(BattleSide.existing);
		PlayerData.Initialize(player);
		// The table must hold "user" as a dictionary, or this throws. Items are optional.
		player.ApplyUserTable((Dictionary<string, object>)table["user"], true);
		if (table.ContainsKey("user_items"))
		{
			player.LoadItems(table);
		}
		if (callback != null)
		{
			// The built player goes out as sender, with null event args.
			callback(player, null);
		}
	}
}
