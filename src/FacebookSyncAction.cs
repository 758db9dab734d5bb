/*
 * Builds the right-hand compare character from the table's user entry. It then notifies the
 * handler without arguments and switches to the facebook_synch screen.
 */
using System.Collections.Generic;


internal class FacebookSyncAction : Action
{
	internal FacebookSyncAction(Dictionary<string, object> tbl, System.EventHandler e, bool from_vars)
	{
		HeroCompareScreen.RightCharacter = new PlayerData(BattleSide.existing);
		HeroCompareScreen.RightCharacter.ApplyUserTable((Dictionary<string, object>)tbl["user"], from_vars);
		if (e != null)
		{
			e.Invoke(null, null);
		}
		World.ChangeScreen(ScreenId.facebook_synch, new ScreenState2());
	}
}
