using UnityEngine;
using Xunit;

// A dialog is a window over the screen: a click on it is its own, and nothing under it (a building's name or picture
// in the village, a button of the screen) takes it.
public class DialogTests
{
	[Fact]
	public void ClicksOnADialogStayInIt()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("notice@example.com", "Nola");
			LevelHolder holder = Object.FindObjectOfType<LevelHolder>();
			Assert.True(g.RunUntil(() => holder.Rdata != null));
			World.ShowVerifyEmailPopup(false, "1");
			Assert.True(g.RunUntil(() => GameHarness.Find("LATER") != null));
			Rect forge = GameHarness.Find("Forge").Rect;
			g.Click(forge.center.x, forge.center.y);
			// A second click 60 below the name's centre. Neither click opens the Forge.
			g.Click(forge.center.x, forge.center.y + 60f);
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			g.Click("LATER");
			Assert.Null(GameHarness.Find("LATER"));

			g.Click("Mush Dealer");
			World.ShowVerifyEmailPopup(false, "1");
			Assert.True(g.RunUntil(() => GameHarness.Find("LATER") != null));
			// The dialog lies over the screen's edit_hero_on button, so a click on LATER would hit
			// that button if it passed through.
			Assert.True(GameHarness.Find("edit_hero_on").Rect.Contains(GameHarness.Find("LATER").Rect.center));
			g.Click("LATER");
			Assert.Equal(ScreenId.shrooms, GameHarness.Screen);
			Assert.Null(GameHarness.Find("LATER"));
		}
	}
}
