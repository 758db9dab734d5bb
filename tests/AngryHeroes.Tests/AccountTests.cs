using System.Linq;
using UnityEngine;
using Xunit;

// The account through the game's own screens: the settings window (volume, tooltips, language, deletion), the Back
// key's quit with the logout, the forgotten password, the mail confirmation, help; the Facebook sign-in with the brag
// post and the hero comparison; the end of a tutorial whose steps cannot be had.
public class AccountTests
{
	// The Back key, once the last one (a second ago) is let go.
	static void Back(GameHarness g)
	{
		PlayerLoop.Key(KeyCode.Escape);
		g.Settle();
		float pressed = Time.time;
		Assert.True(g.RunUntil(() => Time.time - pressed > 1.2f));
	}

	// Music and effects volume, tooltips and the language are chosen in the settings window (the HUD's Settings): the
	// texts turn Russian and the server hears of it (player/set_locale/); Back closes the window, and in the village
	// twice more quits with player/logout/; the next start on the device signs in again with all kept.
	[Fact]
	public void SettingsAreKeptOnTheDeviceAndBackTwiceQuits()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("anna@example.com", "Anna");
			g.Click("Settings");
			Assert.NotNull(GameHarness.Find("Music 100%"));
			GuiRecord music = PlayerLoop.Records.Where(r => r.Texture == "scroll_guard_2").Reverse().ElementAt(1); // music, sfx: the last two
			g.Click(music.Rect.x + music.Rect.height / 2 + 0.8f * (music.Rect.width - music.Rect.height), music.Rect.center.y);
			g.Click("Tooltips");
			g.Click("English");
			GuiRecord[] flags = PlayerLoop.Records.Where(r => r.Kind == "Button" && r.Style == "label").ToArray();
			g.Click(flags[1].Rect.center.x, flags[1].Rect.center.y);
			g.Click("OK");
			Assert.NotNull(GameHarness.Find("Музыка 80%"));
			Assert.NotNull(GameHarness.Find("Russian"));
			Assert.Equal(1, g.Requests("player/set_locale/"));
			Back(g);
			Assert.Null(GameHarness.Find("Russian"));
			Assert.Equal(ScreenId.village, GameHarness.Screen);

			PlayerLoop.Key(KeyCode.Escape);
			PlayerLoop.RunFrames(3);
			Assert.NotNull(GameHarness.Find("Нажмите Escape ещё раз, чтобы выйти!"));
			PlayerLoop.Key(KeyCode.Escape);
			PlayerLoop.RunFrames(3);
			Assert.True(PlayerLoop.QuitRequested);
			Assert.Equal(1, g.Requests("player/logout/"));

			g.RestartSameDevice();
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal("Anna", World.Instance.Player.GetName());
			Assert.Equal(80f, World.GetMusicVolume());
			Assert.Equal(100f, World.GetFxVolume());
			Assert.False(World.TooltipsEnabled);
			Assert.Equal((int)SystemLanguage.Russian, Locale.m_Locale);
		}
	}

	// Deleting asks first (No keeps the account); Yes sends player/delete/, the device forgets the session and the game
	// quits; the next start is at the login form, and signing in with that mail finds no hero: a new one is to be made.
	[Fact]
	public void DeletingTheAccountAsksFirstThenStartsOver()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("dora@example.com", "Dora");
			g.Click("Settings");
			g.Click("Delete");
			Assert.NotNull(GameHarness.Find("Delete Dora?"));
			g.Click("NO");
			Assert.Equal(0, g.Requests("player/delete/"));
			g.Click("Delete");
			g.Click("YES");
			Assert.Equal(1, g.Requests("player/delete/"));
			Assert.True(PlayerLoop.QuitRequested);
			g.RestartSameDevice();
			Assert.Equal(ScreenId.init, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Done!"));

			g.Click("Sign in");
			g.Click("TextFieldHero");
			g.Type("dora@example.com");
			g.Click("********");
			g.Type("secret1");
			g.Click("OK");
			Assert.Equal(ScreenId.craft_hero, GameHarness.Screen);
		}
	}

	// The answer to the forgotten password: a notice of that title with the mail, still there seconds later, until OK.
	static void ResetAnswer(GameHarness g, string title, string mail)
	{
		float asked = Time.time;
		Assert.True(g.RunUntil(() => Time.time - asked > 3f));
		Assert.Equal("WindowTitle", GameHarness.Find(title)?.Style);
		Assert.Equal("Label", GameHarness.Find(mail).Kind);
		g.Click("OK");
		Assert.StartsWith("TextField", GameHarness.Find(mail).Kind);
	}

	// Forgotten password: a mail of the wrong form is refused on the form and nothing is sent; a mail with no account
	// is answered as an error, the mail of a hero as sent. A mail to confirm is asked about at each start: Re-send
	// sends player/send_confirmation_mail/.
	[Fact]
	public void ForgottenPasswordAndTheMailToConfirm()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("fern@example.com", "Fern");
			g.Restart();
			g.Click("Sign in");
			g.Click("TextFieldHero");
			g.Type("fern@example");
			g.Click("Forgot password");
			Assert.NotNull(GameHarness.Find("This e-mail address is not valid."));
			Assert.Equal(0, g.Requests("player/reset_password/"));
			g.Type(".co");
			g.Click("Forgot password");
			ResetAnswer(g, "Error", "fern@example.co");
			g.Type("m");
			g.Click("Forgot password");
			Assert.Equal(2, g.Requests("player/reset_password/"));
			ResetAnswer(g, "Forgot password", "fern@example.com");

			g.Click("********");
			g.Type("secret1");
			g.Click("OK");
			while (g.RunUntil(() => GameHarness.Find("OK") != null, 300)) g.Click("OK");
			Assert.True(g.RunUntil(() => GameHarness.Find("Re-send") != null));
			g.Click("Re-send");
			Assert.Equal(1, g.Requests("player/send_confirmation_mail/"));
		}
	}

	// A new hero's tutorial asks for its steps (the "tutorial" object); with none to be had it ends, and the server is
	// told (player/end_tutorial/): the hero is no longer in the tutorial, so every screen has its Help button, which
	// shows that screen's help; More help opens the topics' window over it, whose topic buttons (in its scroll area) close it
	// and open the topic's help in its place. The Help button has its picture's size (from the packs this first run
	// fetched) on the hero's, the tavern's, the merchant's and the guard's screens.
	[Fact]
	public void TutorialWithoutStepsEndsAndHelpOpens()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("tim@example.com", "Tim");
			Assert.Equal(1, g.Requests("player/end_tutorial/"));
			Assert.False(World.Instance.Player.inTutorial);
			foreach (string building in new[] { "Hero", "Tavern", "Merchant" }) {
				while (GameHarness.Find(building).Rect.x > Screen.width) g.Click("ButtonArrowR1");
				g.Click(building);
				Assert.Equal(new Vector2(64f, 64f), GameHarness.Find("ButtonHelp").Rect.size);
				g.Click("ButtonHelp");
				Assert.NotNull(GameHarness.Find("Help/Faq"));
				g.Click("OK");
				g.Click("BACK");
			}
			g.Click("Guard");
			Assert.Equal(new Vector2(64f, 64f), GameHarness.Find("ButtonHelp").Rect.size);
			g.Click("ButtonHelp");
			Assert.NotNull(GameHarness.Find("Help/Faq"));
			Assert.NotNull(GameHarness.Find("LBL_HELP_12"));
			g.Click("More help");
			Assert.Equal(2, PlayerLoop.Records.Count(r => r.Text == "Help/Faq"));
			g.Click("Arena");
			Assert.Equal(1, PlayerLoop.Records.Count(r => r.Text == "Help/Faq"));
			Assert.NotNull(GameHarness.Find("LBL_HELP_30"));
		}
	}

	// An hour on (the elf Vic has his health back), the hero finds Vic by name in the arena and beats him (an orc
	// does); back in the village (the results go back to the arena) the victory's notice comes, and the hero brags
	// with its Brag button.
	static void WinAndBrag(GameHarness g)
	{
		g.Server.Advance(3600);
		while (GameHarness.Find("Arena").Rect.x > Screen.width) g.Click("ButtonArrowR1");
		g.Click("Arena");
		g.Click("BY NAME");
		g.Click("TextFieldHero");
		g.Type("Vic");
		g.Click("SEARCH");
		g.Click("ATTACK");
		Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.battle_debriefing));
		g.Settle();
		g.Click("Arena");
		g.Click("BACK");
		Assert.True(g.RunUntil(() => GameHarness.Find("Brag") != null));
		g.Click("Brag");
		g.Click("Ok");
	}

	// Brag with no account signed in at Facebook: the sign-in is refused and nothing is sent. Signed in: the account
	// is joined to the hero (player/facebook_login/) and the post goes to its feed. A second hero bragging with the same
	// account is shown both heroes (facebook_synch) and keeps the first: this device then plays it.
	[Fact]
	public void BragSignsInWithFacebookAndASecondHeroIsCompared()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("vic@example.com", "Vic");
			g.Restart();
			Facebook.SignIn(null, null, null);
			g.RegisterToVillage("fay@example.com", "Fay", "Orcs");
			WinAndBrag(g);
			Assert.Equal(0, g.Requests("player/facebook_login/"));
			Assert.Empty(Facebook.Posts);

			Facebook.SignIn("fb100", "Fay F", "token100");
			WinAndBrag(g);
			Assert.Equal(1, g.Requests("player/facebook_login/"));
			Assert.Matches(@"^Fay has just defeated Vic, and looted \d+ Gold!$", Assert.Single(Facebook.Posts));

			g.Restart();
			g.RegisterToVillage("gus@example.com", "Gus", "Orcs");
			WinAndBrag(g);
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.facebook_synch));
			g.Settle();
			Assert.NotNull(GameHarness.Find("Gus"));
			Assert.NotNull(GameHarness.Find("Fay"));
			GuiRecord keepFay = PlayerLoop.Records.Last(r => r.Text == "Keep");
			g.Click(keepFay.Rect.center.x, keepFay.Rect.center.y);
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.village && World.Instance.Player.GetName() == "Fay"));
		}
	}
}
