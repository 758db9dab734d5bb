using UnityEngine;
using Xunit;

public class StartTests
{
	// World started by the player loop reaches LoginScreen, which draws the register/login form; an empty mail is
	// refused by the screen's own check, with its message, and nothing is sent.
	[Fact]
	public void WorldStartsAtTheLoginFormWhichRefusesAnEmptyMail()
	{
		using (GameHarness g = new GameHarness()) {
			// A new harness starts on the init screen; the password field is found by its masked
			// text.
			Assert.Equal(ScreenId.init, GameHarness.Screen);
			Assert.Equal("TextFieldHero", GameHarness.Find("********").Style);
			Assert.NotNull(GameHarness.Find("Mail:"));
			Assert.NotNull(GameHarness.Find("Done!"));

			// Only the password is typed, so the mail stays empty and the screen's own check
			// refuses it.
			g.Click("********");
			g.Type("secret1");
			g.Click("Done!");
			Assert.Equal(ScreenId.init, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Enter your e-mail."));
			Assert.NotNull(GameHarness.Find("Done!"));
		}
	}

	// A new player registers, makes the hero and reaches the village; a later start on another device signs in with
	// the same mail and password to the same hero, and a wrong password gets the game's error dialog. What others did
	// meanwhile (an attack, a friendship asked) comes in one summary, closed with its OK.
	[Fact]
	public void RegisterCreateTheHeroThenSignInAgain()
	{
		using (GameHarness g = new GameHarness()) {
			g.Click("TextFieldHero");
			g.Type("mira@example.com");
			g.Click("********");
			g.Type("secret1");
			g.Click("Done!");
			Assert.Equal(ScreenId.craft_hero, GameHarness.Screen);
			// The notices shown on reaching hero creation would otherwise cover the gender and
			// race buttons.
			g.CloseNotices();

			g.Click("Female");
			g.Click("Elves");
			g.Click("TextFieldHero");
			g.Type("Mira");
			g.Click("Next");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal("Mira", World.Instance.Player.GetName());
			Assert.Equal(Gender.female, World.Instance.Player.CurrGender);
			Assert.Equal(CharacterRace.elf, World.Instance.Player.CurrRace);

			g.Restart();
			g.SignIn("mira@example.com", "wrong1");
			Assert.Equal(ScreenId.init, GameHarness.Screen);
			// A wrong password leaves the player on the login form.
			Assert.NotNull(GameHarness.Find("There is no hero with this e-mail and password."));

			// While Mira is signed out, a second hero on another device attacks her and asks for
			// friendship, so the next sign-in has something to sum up.
			SocialTests.OtherHero(g, "gorak-device", "Gorak");
			SocialTests.Post(g, "gorak-device", "fight/attack/", "id", World.Instance.Player.m_UserID);
			SocialTests.Post(g, "gorak-device", "player/send_friendship/", "to_name", "Mira");
			g.Restart();
			g.SignIn("mira@example.com", "secret1");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal("Mira", World.Instance.Player.GetName());
			g.Click("OK"); // the mail's notice
			Assert.True(g.RunUntil(() => GameHarness.Shows("While you were away")));
			g.Click("OK");
			// With a 300 limit this waits for the summary to come back; returning false means one
			// OK closed it for good.
			Assert.False(g.RunUntil(() => GameHarness.Shows("While you were away"), 300));
		}
	}
}
