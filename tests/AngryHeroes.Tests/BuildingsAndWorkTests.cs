using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The mansion and its rooms, guard duty and the shrooms cave, reached from the village through the game's own
// screens, the stand-in server answering; for the timed jobs its clock is moved on and the next answer (leaving the
// screen) brings the hero's new state and the job's notice.
public class BuildingsAndWorkTests
{
	/// <summary>
	/// The hero of the running game, as the client holds it.
	/// </summary>
	static PlayerData Hero
	{
		get { return World.Instance.Player; }
	}

	// Every &key of the texts got its value and every [n:] became a line break (HTMLContent's markup).
	static void NoMarkLeft()
	{
		Assert.DoesNotContain(PlayerLoop.Records, r => r.Text != null && (r.Text.Contains("&") || r.Text.Contains("[n:]")));
	}

	// A button of the open dialog (the screen's own BACK is drawn over it under the same name).
	static void ClickDialog(GameHarness g, string label)
	{
		GuiRecord b = PlayerLoop.Records.First(r => r.Text == label && r.Style == "label");
		g.Click(b.Rect.center.x, b.Rect.center.y);
	}

	static void Open(GameHarness g, string label, ScreenId screen)
	{
		g.Click(label);
		Assert.Equal(screen, GameHarness.Screen);
	}

	// A room shows its level and what the next brings; Upgrade checks the price on the client (too little gold:
	// window 93 says how much is missing, nothing is sent; too little shrooms: the same with the cave and the dealer
	// offered); a paid upgrade goes through mansion/buy/, the stand-in takes the price and the room shows the next
	// level; at the last level there is no Upgrade. The tower's own table (outside the 12..20 the tables are read for).
	// The golden mine is refused below level 5; once an answer brings level 5 its window fetches the tables afresh
	// (mansion/index/) and shows the mine's table and price.
	[Fact]
	public void MansionRoomsShowTheirLevelsAndUpgradeAtTheirPrice()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("mansion@example.com", "Maud");
			Open(g, "Mansion", ScreenId.mansion);
			g.Click("Golden Mine");
			// Refused on the client while the hero is below level 5. The same button opens the
			// mine at the end of the test.
			Assert.True(GameHarness.Shows("Your level is too low for this building yet."));
			ClickDialog(g, "OK");
			Open(g, "Walls", ScreenId.Wall);
			Assert.True(GameHarness.Shows("0 and increase your defence by"));
			// The Walls' price. The hero starts with 200 gold, so 450 - 200 = 250 is missing.
			Assert.NotNull(GameHarness.Find("450"));
			NoMarkLeft();
			g.Click("Upgrade");
			Assert.True(GameHarness.Shows("250 more to upgrade Walls."));
			// Gold is unchanged because the client stops the upgrade itself.
			Assert.Equal(200, Hero.GetGold());
			Assert.Equal(0, g.Requests("mansion/buy/"));
			ClickDialog(g, "BACK");
			Open(g, "BACK", ScreenId.mansion);

			Open(g, "Tower", ScreenId.tower);
			Assert.True(GameHarness.Shows("5 item slots"));
			Assert.NotNull(GameHarness.Find("600 "));
			NoMarkLeft();
			Open(g, "BACK", ScreenId.mansion);

			// Level 5 is set on the server only. The game learns it from its next answer.
			Assert.True(g.Server.SetLevel("mansion@example.com", 5));
			Open(g, "Treasury", ScreenId.treasury);
			Open(g, "Gold Treasury", ScreenId.gold_treasury);
			Assert.True(GameHarness.Shows("doesn't save any"));
			// The first gold treasury level costs 3 shrooms, and the next costs 6.
			Assert.NotNull(GameHarness.Find("3 "));
			g.Click("Upgrade");
			Assert.Equal(1, Hero.GetBuildingLevel(BuildingType.gold_treasury));
			// 10 shrooms at the start, minus 3, leaves 7. After the second upgrade, 7 - 6 = 1.
			Assert.Equal(7, Hero.GetMushrooms());
			Assert.True(GameHarness.Shows("200 "));
			Assert.NotNull(GameHarness.Find("6 "));
			NoMarkLeft();
			g.Click("Upgrade");
			Assert.Equal(2, Hero.GetBuildingLevel(BuildingType.gold_treasury));
			Assert.Equal(1, Hero.GetMushrooms());
			Assert.Null(GameHarness.Find("Upgrade"));
			Assert.True(GameHarness.Shows("You have reached maximum level."));
			// Two paid upgrades make one request each. The refused Walls upgrade sent none.
			Assert.Equal(2, g.Requests("mansion/buy/"));

			Open(g, "BACK", ScreenId.treasury);
			Open(g, "Mush Treasury", ScreenId.shrooms_treasury);
			g.Click("Upgrade");
			// The price of 2 against the 1 shroom left.
			Assert.True(GameHarness.Shows("1 more to upgrade"));
			Assert.NotNull(GameHarness.Find("DEALER"));
			Assert.Equal(0, Hero.GetBuildingLevel(BuildingType.shrooms_treasury));
			// Still two, because the client caught the shortfall.
			Assert.Equal(2, g.Requests("mansion/buy/"));

			ClickDialog(g, "BACK");
			Open(g, "BACK", ScreenId.treasury);
			Open(g, "BACK", ScreenId.mansion);
			Open(g, "Golden Mine", ScreenId.golden_mine);
			Assert.True(GameHarness.Shows("Your Golden Mine is now"));
			// The mine's price is 500 gold against 200, so 300 is missing.
			Assert.NotNull(GameHarness.Find("500"));
			NoMarkLeft();
			g.Click("Upgrade");
			Assert.True(GameHarness.Shows("300 more to upgrade Golden Mine."));
			Assert.Equal(1, g.Requests("mansion/index/"));
			Assert.Equal(2, g.Requests("mansion/buy/"));
		}
	}

	// The tower's cost table (table_cost, opened from the market) lists every level from the downloaded
	// tower_costs.txt, the hero's level marked and the next one after it.
	[Fact]
	public void CostTableListsTheTowersLevels()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("costs@example.com", "Cora");
			Open(g, "Market", ScreenId.market);
			// The cost table opens from an unlabelled market button, drawn with the text "Button"
			// in the button style.
			GuiRecord table = PlayerLoop.Records.First(r => r.Text == "Button" && r.Style == "button");
			g.Click(table.Rect.center.x, table.Rect.center.y);
			Assert.Equal(ScreenId.table_cost, GameHarness.Screen);
			// The hero's level-0 row is marked current, with price 600. The next level's price,
			// 1200, is marked as updated.
			Assert.Equal("TableCellsCurrent", GameHarness.Find("600").Style);
			Assert.Equal("TableCellsUpdated", GameHarness.Find("1200").Style);
			// The current row's cells in order: the level, the two counts and the price.
			Assert.Equal(new[] { "0", "5", "5", "600" }, PlayerLoop.Records.Where(r => r.Style == "TableCellsCurrent").Select(r => r.Text));
			Assert.NotNull(GameHarness.Find("Slots for potions"));
			Assert.NotNull(GameHarness.Find("-"));
		}
	}

	// Guard duty for the hours chosen on the slider (the reward shown at the guard's rate), guard/start/, the timer
	// on the guarding screen; meanwhile digging is refused by the client with its notice (nothing sent); when the
	// time is up the next answer pays and brings the notice.
	[Fact]
	public void GuardForTheChosenHoursBlocksDiggingAndPaysWhenDone()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("guard@example.com", "Gwen");
			Open(g, "Guard", ScreenId.guard);
			// The slider starts at eight hours.
			Assert.True(GameHarness.Shows("8 HOURS TO GET"));
			GuiRecord track = GameHarness.Find("scroll_guard_2");
			// A click 3/8 of the way along the track, counted from 34 in and over a width 68 less
			// than the track's, sets 3 of the 8 hours.
			g.Click(track.Rect.x + 10 + 24 + (track.Rect.width - 20 - 48) * 3 / 8, track.Rect.center.y);
			Assert.True(GameHarness.Shows("3 HOURS TO GET"));
			// The reward at 15 gold an hour: 3 x 15 = 45.
			Assert.NotNull(GameHarness.Find("45 "));
			Open(g, "GO GUARDING", ScreenId.guarding);
			// Either reading passes, since a second may go by before the frame.
			Assert.True(GameHarness.Shows("03:00:00") || GameHarness.Shows("02:59:"));
			Assert.True(World.Instance.LoaderHandler.GetRemainingSeconds(TimerKind.guard_timer) > 3 * 3600 - 60);

			Open(g, "BACK", ScreenId.village);
			Open(g, "Mush Cave", ScreenId.cave);
			Assert.True(PlayerLoop.Click("GO MINING"));
			Assert.True(g.RunUntil(() => GameHarness.Shows("You can't dig mushes while guarding the village.")));
			g.Settle();
			Assert.Equal(ScreenId.guarding, GameHarness.Screen);
			Assert.Equal(0, g.Requests("shrooms_cave/timer/"));

			// The server's clock is moved past the three hours. The client learns of it from the
			// answer to BACK.
			g.Server.Advance(3 * 3600 + 60);
			g.Click("BACK");
			Assert.True(g.RunUntil(() => GameHarness.Shows("You successfully guarded")));
			Assert.True(GameHarness.Shows("3 hours. You get"));
			// The starting 200 plus the 45 shown.
			Assert.Equal(245, Hero.GetGold());
			Assert.False(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.guard_timer));
		}
	}

	// Cancelling (guard/skip/) pays nothing and gives the hours back to the day; past the day's eight hours the
	// server refuses (15001) and window 80 offers to renew for shrooms: guard/resume/ once, the price taken.
	[Fact]
	public void GuardCancelPaysNothingAndPastTheDaysHoursIsRenewedForShrooms()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("renew@example.com", "Rena");
			// The server clock goes to just past the next UTC midnight. All the hours guarded
			// below then fall in one day and count against its eight.
			g.Server.Advance((int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds + 60);
			Open(g, "Guard", ScreenId.guard);
			Open(g, "GO GUARDING", ScreenId.guarding);
			g.Click("Cancel guard");
			g.Click("YES");
			Assert.Equal(ScreenId.guard, GameHarness.Screen);
			// Cancelled, so still the starting 200.
			Assert.Equal(200, Hero.GetGold());
			Assert.False(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.guard_timer));

			Open(g, "GO GUARDING", ScreenId.guarding);
			// The day's full eight hours plus a minute.
			g.Server.Advance(8 * 3600 + 60);
			Open(g, "BACK", ScreenId.village);
			Assert.True(g.RunUntil(() => GameHarness.Shows("You successfully guarded")));
			// 200 + 8 x 15 = 320.
			Assert.Equal(320, Hero.GetGold());
			ClickDialog(g, "OK");

			Open(g, "Guard", ScreenId.guard);
			g.Click("GO GUARDING");
			Assert.Equal(ScreenId.guard, GameHarness.Screen);
			Assert.True(GameHarness.Shows("8 hours per day."));
			NoMarkLeft();
			ClickDialog(g, "Renew");
			Assert.Equal(ScreenId.guarding, GameHarness.Screen);
			// Renewing costs 3 shrooms: 10 - 3 = 7.
			Assert.Equal(7, Hero.GetMushrooms());
			Assert.Equal(1, g.Requests("guard/resume/"));
		}
	}

	// The cave opens at level 7 (the stand-in refuses with 14003, window 132); at level 7 digging runs its timer
	// (shrooms_cave/timer/), can be cancelled (shrooms_cave/cancel/), and once its time is up the next answer
	// brings what was found (window 25, the shrooms added) or the empty-handed notice (26).
	[Fact]
	public void CaveDigsFromLevelSevenCancelsAndFindsShrooms()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("cave@example.com", "Cid");
			Open(g, "Mush Cave", ScreenId.cave);
			g.Click("GO MINING");
			// Refused below level 7, and the screen stays on the cave.
			Assert.True(GameHarness.Shows("The Mush Cave opens at level"));
			Assert.Equal(ScreenId.cave, GameHarness.Screen);
			ClickDialog(g, "OK");

			Assert.True(g.Server.SetLevel("cave@example.com", 7));
			Open(g, "GO MINING", ScreenId.shroomsmine);
			// Ten minutes of digging, read with a second's leeway.
			Assert.True(GameHarness.Shows("00:10:00") || GameHarness.Shows("00:09:5"));
			g.Click("CANCEL MINING");
			g.Click("YES");
			Assert.Equal(ScreenId.cave, GameHarness.Screen);
			Assert.Equal(1, g.Requests("shrooms_cave/cancel/"));
			Assert.False(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.shrooms_cave_timer));

			Open(g, "GO MINING", ScreenId.shroomsmine);
			// 11 minutes, which is past the dig's ten.
			g.Server.Advance(11 * 60);
			g.Click("BACK");
			Assert.True(g.RunUntil(() => GameHarness.Shows("YOU'VE FOUND") || GameHarness.Shows("nowhere")));
			// Shrooms rise above the starting 10 only when something was found.
			Assert.Equal(GameHarness.Shows("YOU'VE FOUND"), Hero.GetMushrooms() > 10);
			// Three posts: the refused start at level 0, the cancelled dig and this one.
			Assert.Equal(3, g.Requests("shrooms_cave/timer/"));
		}
	}
}
