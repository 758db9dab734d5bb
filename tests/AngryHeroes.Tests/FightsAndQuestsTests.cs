using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The arena, its battles and the tavern (the bartender, the suspicious stranger's quests), reached from the village
// through the game's own screens, the stand-in server answering. Fights are thrown by the stand-in's dice, so what
// a fight brought is read from the result the game shows.
public class FightsAndQuestsTests
{
	static PlayerData Hero
	{
		get { return World.Instance.Player; }
	}

	static void To(GameHarness g, string building, ScreenId screen)
	{
		while (GameHarness.Find(building).Rect.x > Screen.width) g.Click("ButtonArrowR1");
		g.Click(building);
		Assert.Equal(screen, GameHarness.Screen);
	}

	// The battlefield plays the fight; Skip (pressed before the log is in) jumps to the results.
	static void SkipToResults(GameHarness g)
	{
		Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.battlefield && GameHarness.Find("Skip") != null));
		Assert.True(PlayerLoop.Click("Skip"));
		Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.battle_debriefing));
		g.Settle();
	}

	// The opponent the arena shows (empty when none).
	static string Opponent
	{
		// The label is drawn with no text when there is no opponent.
		get { return PlayerLoop.Records.First(r => r.Style == "labelwinbackground").Text ?? string.Empty; }
	}

	// The three strength toggles of the skill search: weak, even, strong.
	static void Strength(GameHarness g, int i)
	{
		// The toggles in drawn order: 0 weak, 1 even, 2 strong.
		GuiRecord t = PlayerLoop.Records.Where(r => r.Style == "ToggleEllowGray").ElementAt(i);
		g.Click(t.Rect.center.x, t.Rect.center.y);
	}

	// The arena finds an opponent on its own; the skill search asks for one weaker (none is, for a new hero: the
	// arena says so in NotOpponentCanvas), as strong (the nearest in skills) or stronger; the name search costs 10
	// gold, and an unknown name is not found. A fight the server refuses (here: the hero has grown too strong for
	// this opponent) leaves the battlefield for the arena, where the refusal's window shows. With no shroom left, the
	// fight timer's price shows after a fight and ATTACK brings the game's notice, nothing eaten; BACK from the
	// fight's results returns to the arena, and one BACK more to the village.
	[Fact]
	public void ArenaFindsOpponentsBySkillStrengthAndNameAndShowsRefusals()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("arena@example.com", "Ari");
			To(g, "Arena", ScreenId.arena);
			Assert.NotEqual(string.Empty, Opponent);
			Assert.True(GameHarness.Shows("Level "));

			Strength(g, 0);
			g.Click("SEARCH");
			Assert.Equal(string.Empty, Opponent);
			Assert.True(GameHarness.Shows("not found"));

			Strength(g, 1);
			g.Click("SEARCH");
			Assert.Equal("Grimbold", Opponent);
			Assert.False(GameHarness.Shows("not found"));
			Strength(g, 2);
			g.Click("SEARCH");
			// The server picks the stronger opponent from among these.
			Assert.Contains(Opponent, new[] { "Grimbold", "Sylwen", "Krag" });
			// Skill searches are free, so the hero still has the starting 200.
			Assert.Equal(200, Hero.GetGold());

			g.Click("BY NAME");
			g.Click("TextFieldHero");
			g.Type("Sylwen");
			g.Click("SEARCH");
			Assert.Equal("Sylwen", Opponent);
			Assert.True(GameHarness.Shows("Level 3"));
			// The name search took 10 gold.
			Assert.Equal(190, Hero.GetGold());
			// Appended to the field as "Sylwenx", a name nobody has. The search still costs 10.
			g.Type("x");
			g.Click("SEARCH");
			Assert.Equal(string.Empty, Opponent);
			Assert.True(GameHarness.Shows("not found"));
			Assert.Equal(180, Hero.GetGold());

			g.Click("BY SKILL");
			g.Click("SEARCH");
			Assert.Equal("Grimbold", Opponent);
			// Raised on the server after the opponent was shown, so the attack is refused.
			Assert.True(g.Server.SetLevel("arena@example.com", 10));
			g.Click("ATTACK");
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.arena && ScreenBase.GetDialogWnd(119) != null));
			// Refused before any log is fetched.
			Assert.Equal(0, g.Requests("fight/get_log/"));

			g.Settle();
			g.Click("OK");
			// The hero's 10 shrooms are spent through the server directly, leaving none for the
			// fight timer.
			SocialTests.Post(g, SystemInfo.deviceUniqueIdentifier, "dealer/buy_gold/", "shrooms", "10");
			g.Click("ZOMBIE");
			g.Click("Zombie");
			Assert.True(PlayerLoop.Click("ATTACK"));
			SkipToResults(g);
			g.Click("BACK");
			Assert.Equal(ScreenId.arena, GameHarness.Screen);
			// The fight timer's price is 1 shroom.
			Assert.True(GameHarness.Shows("Cost : ") && GameHarness.Find("1 ") != null);
			Assert.Equal(0, Hero.GetMushrooms());
			g.Click("ATTACK");
			Assert.True(GameHarness.Shows("in order to eat "));
			// With no shroom left, nothing is eaten or sent.
			Assert.Equal(0, g.Requests("fight/eat_shroom/"));
			g.Click("OK");
			g.Click("BACK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
		}
	}

	// Another player attacks the hero: the board's news says whether the hero was beaten and what he lost; its Watch
	// ends on the hero's own result (BAD LUCK when beaten) with no reward, and BACK returns to the board.
	// Attack (a zombie: one is always there to fight): the stand-in fights it out and the battlefield plays the log; Skip (pressed before the log is in) jumps
	// to the debriefing, which shows what the fight brought, and the hero has it. Back in the arena the fight timer
	// runs: attacking again eats a shroom first (fight/eat_shroom/), then the attack goes on.
	[Fact]
	public void BattlePlaysTheLogSkipShowsTheRewardAndTheFightTimerCostsAShroom()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("battle@example.com", "Bea");
			SocialTests.OtherHero(g, "gorak-device", "Gorak");
			string fight = SocialTests.Post(g, "gorak-device", "fight/attack/", "id", Hero.m_UserID);
			// The gold Gorak won is what the hero lost, and it is 0 when the hero defended.
			int lost = int.Parse(Regex.Match(fight, "\"award_gold\":(\\d+)").Groups[1].Value);
			g.Server.Advance(7200);
			g.Click("Inf.Board");
			g.CloseNotices();
			Assert.True(GameHarness.Shows(lost > 0 ? "Gorak and got beaten. You've lost " : "Gorak but bravely defended and won"));
			Assert.Equal(lost > 0, GameHarness.Find(lost + " ") != null);
			// A loss of 0 is not shown.
			Assert.Null(GameHarness.Find("0 "));
			Assert.True(PlayerLoop.Click("Watch"));
			SkipToResults(g);
			Assert.True(GameHarness.Shows(lost > 0 ? "BAD LUCK" : "SUCCESS"));
			// Watching a fight gives no reward.
			Assert.DoesNotContain("XP", BattleDebriefingScreen.Reward);
			g.Click("BACK");
			Assert.Equal(ScreenId.inf_board, GameHarness.Screen);
			g.Click("BACK");
			To(g, "Arena", ScreenId.arena);
			g.Click("ZOMBIE");
			g.Click("Zombie");
			Assert.Equal("Zombie", Opponent);
			int gold = Hero.GetGold(), exp = Hero.GetExperience();
			Assert.True(PlayerLoop.Click("ATTACK"));
			SkipToResults(g);
			// Gorak's attack and the hero's.
			Assert.Equal(2, g.Requests("fight/attack/"));
			// The reward line's markup: gold, then shrooms, then XP.
			Match m = Regex.Match(BattleDebriefingScreen.Reward, @"(\d+) \[i:i_gold\] \[c:#dc66c2ff\](\d+) \[i:i_shroo\] \[c:#feb7b5ff\](\d+) XP");
			Assert.True(m.Success, BattleDebriefingScreen.Reward);
			Assert.Equal(gold + int.Parse(m.Groups[1].Value), Hero.GetGold());
			Assert.Equal(exp + int.Parse(m.Groups[3].Value), Hero.GetExperience());
			Assert.True(GameHarness.Shows("SUCCESS") || GameHarness.Shows("BAD LUCK"));

			g.Click("BACK");
			Assert.Equal(ScreenId.arena, GameHarness.Screen);
			Assert.True(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.fight_timer));
			// The fight timer shows the time left.
			Assert.Null(GameHarness.Find("00:00"));
			g.Click("Zombie");
			int shrooms = Hero.GetMushrooms();
			g.Click("ATTACK");
			// The timer still runs, so ATTACK eats a shroom first.
			Assert.Equal(1, g.Requests("fight/eat_shroom/"));
			Assert.Equal(shrooms - 1, Hero.GetMushrooms());
			// Then the attack goes on, making the third.
			Assert.Equal(3, g.Requests("fight/attack/"));
		}
	}

	// The bartender pours his ale for shrooms. The stranger lists his quests (next, previous); one is started: the
	// quest screen counts down, and while it runs the arena, guard duty and the ale are refused; Back passes the
	// stranger; the quest can be cancelled. Skipped, the quest is fought at once on the quest battlefield, whose
	// result window brings the hero back to the stranger, and BACK from him to the tavern.
	[Fact]
	public void TavernAleAndTheStrangersQuestsStartBlockCancelAndSkipToTheirBattle()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("tavern@example.com", "Tam");
			To(g, "Tavern", ScreenId.tavern);
			g.Click("Bartender");
			Assert.True(GameHarness.Shows("2 "));
			g.Click("DRINK");
			// The ale costs 2 shrooms: 10 - 2 = 8.
			Assert.Equal(8, Hero.GetMushrooms());
			g.Click("BACK");

			g.Click("Stranger");
			Assert.Equal(ScreenId.suspicious_stranger, GameHarness.Screen);
			QuestSelectScreen stranger = (QuestSelectScreen)World.GetCurrentScreen();
			string first = PlayerLoop.Records.First(r => r.Style == "labelwinbackground").Text;
			// The quest id the stranger shows. Next and PREVIOUS move it forward and back.
			int id = stranger.selectedQuest;
			g.Click("Next");
			Assert.NotEqual(id, stranger.selectedQuest);
			g.Click("PREVIOUS");
			Assert.Equal(id, stranger.selectedQuest);
			Assert.Equal(first, PlayerLoop.Records.First(r => r.Style == "labelwinbackground").Text);
			int energy = Hero.GetEnergy();
			g.Click("START QUEST");
			Assert.Equal(ScreenId.quest, GameHarness.Screen);
			Assert.True(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer));
			Assert.True(Hero.GetEnergy() < energy);
			Assert.NotNull(GameHarness.Find(first));

			g.Click("BACK");
			// BACK from the quest passes the stranger and goes to the tavern.
			Assert.Equal(ScreenId.tavern, GameHarness.Screen);
			g.Click("BACK");
			// The refusal comes some frames later and sends the hero to the quest screen.
			Assert.True(PlayerLoop.Click("Arena"));
			Assert.True(g.RunUntil(() => GameHarness.Find("You can't fight while you're in quest.") != null));
			Assert.Equal(ScreenId.quest, GameHarness.Screen);
			g.Settle();
			g.Click("BACK");
			g.Click("Guard");
			Assert.True(PlayerLoop.Click("GO GUARDING"));
			Assert.True(g.RunUntil(() => GameHarness.Find("You can't guard the village while you're in quest.") != null));
			Assert.Equal(ScreenId.quest, GameHarness.Screen);
			g.Settle();
			g.Click("BACK");
			Assert.Equal(ScreenId.guard, GameHarness.Screen);
			g.Click("BACK");
			To(g, "Tavern", ScreenId.tavern);
			g.Click("Bartender");
			g.Click("DRINK");
			Assert.True(GameHarness.Shows("You can't buy drinks while you're in quest."));
			// Refused, so still 8.
			Assert.Equal(8, Hero.GetMushrooms());
			g.Click("OK");
			g.Click("BACK");

			g.Click("Stranger");
			// While the quest runs, the stranger opens on it.
			Assert.Equal(ScreenId.quest, GameHarness.Screen);
			g.Click("CANCEL");
			g.Click("YES");
			Assert.Equal(ScreenId.suspicious_stranger, GameHarness.Screen);
			Assert.False(World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer));

			g.Click("START QUEST");
			// Skip on the quest screen fights the quest at once.
			g.Click("Skip");
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.battlefield_quest));
			Assert.True(PlayerLoop.Click("Skip"));
			// Either result window may come; which one depends on the server's dice.
			Assert.True(g.RunUntil(() => ScreenBase.GetDialogWnd(102) != null || ScreenBase.GetDialogWnd(103) != null));
			g.Settle();
			Assert.True(GameHarness.Shows("Quest completed") || GameHarness.Shows("Quest failed"));
			g.Click("OK");
			Assert.Equal(ScreenId.suspicious_stranger, GameHarness.Screen);
			Assert.Equal(1, g.Requests("tavern/skip_quest/"));
			g.Click("BACK");
			Assert.Equal(ScreenId.tavern, GameHarness.Screen);
		}
	}
}
