/*
 * Applies the server's initial data table. Each section runs only if its key is present: current
 * user, news, initial events, races for temporary users, server tag, time and buildings. The start
 * screen is then taken from the player's heroCraft and reported.
 */
using System.Collections.Generic;


internal partial class ServerDataInitAction : Action
{
	private bool isTempUser;

	private System.EventHandler callback;

	private ScreenId startScreen;

	internal ServerDataInitAction(Dictionary<string, object> tbl, System.EventHandler evnt, bool from_vars)
	{
		isTempUser = true;
		callback = evnt;
		if (tbl.ContainsKey("current_user"))
		{
			Dictionary<string, object> dic = (Dictionary<string, object>)tbl["current_user"];
			// The user table is applied before the temporary-user check below.
			World.Instance.Player.ApplyUserTable((Dictionary<string, object>)dic["user"], from_vars);
		}
		if (tbl.ContainsKey("news"))
		{
			new NewsEventAction((Dictionary<string, object>)tbl["news"], null);
		}
		if (tbl.ContainsKey("init_events"))
		{
			new EventSummaryAction((System.Collections.ArrayList)tbl["init_events"], null);
		}
		// Recomputed after the user table is applied, replacing the true set at the start.
		isTempUser = World.IsTempUser();

		if (isTempUser)
		{

			if (tbl.ContainsKey("races"))
			{
				World.Instance.Player.SetRaceParams(tbl["races"]);
			}
			else
			{
				if (World.UseDebugLog)
				{
					UnityEngine.Debug.LogError("Races - not found");
				}
				// Missing races for a temporary user are reported, and initialization continues.
				ErrorReportException.SentFormattedMSG(" Action Init Error ", " races not found ");
			}
		}
		if (tbl.ContainsKey("hs"))
		{
			ServerHandler.serverTag = (string)tbl["hs"];
		}
		if (tbl.ContainsKey("time"))
		{
			// time seeds both shroomCount and ElapsedTime with the same value.
			World.shroomCount = (int)tbl["time"];
			World.ElapsedTime = World.shroomCount;
		}

		if (tbl.ContainsKey("buildings"))
		{
			// The same buildings table feeds the level table and the tower reader.
			new BuildingLevelTable((Dictionary<string, object>)tbl["buildings"]);
			BuildingLevelTable.ReadTower((Dictionary<string, object>)tbl["buildings"]);
		}

		startScreen = World.Instance.Player.heroCraft;
		ReportStartScreen();
	}
}
