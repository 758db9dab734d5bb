using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenFlowTests
{
	// World.ChangeScreen reaches each screen that ScreenBase.GetScreenByID makes; the Back key on a screen reached with no
	// state to return to goes where m_ScreenCurrLastPair (Resources/ScreenCurrLastPair) says.
	[Fact]
	public void EachScreenOpensAndBackFollowsTheScreenPairs()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage();
			string[] reached = { "mansion", "hero", "merchant", "market", "forge", "tavern", "bartender", "suspicious_stranger",
				"slot_mashine", "arena", "guard", "cave", "shrooms", "inf_board", "tasks", "Wall", "tower",
				"road", "landscape", "stable", "cage", "golden_mine", "treasury", "gold_treasury", "shrooms_treasury" };
			// Each line is "screen;back screen". Lines for screens not in reached are skipped.
			foreach (string line in File.ReadAllLines("src/Assets/Resources/ScreenCurrLastPair.txt")) {
				string[] pair = line.Split(';');
				if (!reached.Contains(pair[0])) continue;
				ScreenId id = Enum.Parse<ScreenId>(pair[0]);
				// A null state leaves nothing to return to, so Escape follows the file's pair.
				World.ChangeScreen(id, (ScreenState2)null);
				g.Settle();
				Assert.Equal(id, GameHarness.Screen);
				PlayerLoop.Key(KeyCode.Escape);
				g.Settle();
				Assert.Equal(Enum.Parse<ScreenId>(pair[1]), GameHarness.Screen);
			}
		}
	}

	// A screen opened with the state to return to is pushed on the way: Back unwinds it in order.
	[Fact]
	public void BackUnwindsTheScreensOpenedWithAState()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage();
			// Each state names the screen Back returns to: bartender goes back to tavern, tavern
			// to village.
			World.ChangeScreen(ScreenId.tavern, new ScreenState2(ScreenId.village));
			g.Settle();
			World.ChangeScreen(ScreenId.bartender, new ScreenState2(ScreenId.tavern));
			g.Settle();
			Assert.Equal(ScreenId.bartender, GameHarness.Screen);
			World.GoBack();
			g.Settle();
			Assert.Equal(ScreenId.tavern, GameHarness.Screen);
			World.GoBack();
			g.Settle();
			Assert.Equal(ScreenId.village, GameHarness.Screen);
		}
	}
}
