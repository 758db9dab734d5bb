using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

// The social side through the game's screens and the server stand-in: the information board (the hero's news with
// Watch, the game's news, ratings), friends, players online, the chat, the guild.
public class SocialTests
{
	// The hero's fight and quest show on the board with their Watch buttons (the quest's plays its fight again); the
	// game's news open from their list; the ratings by level, wins and gold come a page of ten at a time for the
	// period picked.
	[Fact]
	public void InfoBoardShowsTheHerosNewsTheGamesNewsAndTheRatings()
	{
		using (GameHarness g = new GameHarness()) {
			for (int i = 0; i < 4; i++) OtherHero(g, "dev" + i, "Other" + i);
			g.RegisterToVillage("sofia@example.com", "Sofia");
			// The attack on hero 1 gives the board the fight news found below.
			ServerHandler.SendPacket(new FightAttackPacket("1"));
			g.Settle();
			g.Server.Advance(3600);
			string quests = Post(g, SystemInfo.deviceUniqueIdentifier, "tavern/list/");
			// Takes the digits after the first "id": in the tavern list as the quest to start.
			string quest = new string(quests.Substring(quests.IndexOf("\"id\":") + 5).TakeWhile(char.IsDigit).ToArray());
			Post(g, SystemInfo.deviceUniqueIdentifier, "tavern/start_quest/", "id", quest);
			g.Server.Advance(400);
			g.Click("Inf.Board");
			Assert.Equal(ScreenId.inf_board, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Grimbold but failed to defeat them. You've lost "));
			Assert.Equal(2, PlayerLoop.Records.Count(r => r.Text == "Watch"));
			Assert.True(g.RunUntil(() => GameHarness.Find("Quest finished") != null));
			g.Click("NO");

			g.Click("News");
			Assert.NotNull(GameHarness.Find("The arena is open"));
			g.Click("Details");
			Assert.Contains("news/get_news/", g.Server.Requests);
			g.Click("OK");

			g.Click("Rating");
			Assert.Equal("Position", Cell(0, 0));
			Assert.Equal("Zhala", Cell(1, 1));
			// The level rating shows no period picker; Week is clicked only on the Wins tab.
			Assert.Null(GameHarness.Find("Week"));
			g.Click("Gold");
			Assert.Equal("Gold", Cell(0, 3));
			Assert.Equal("850", Cell(1, 3));
			Assert.NotNull(GameHarness.Find("1 / 2"));
			g.Click("<");
			// "<" on the first page stays on page 1.
			Assert.NotNull(GameHarness.Find("1 / 2"));
			g.Click(">");
			// The second page starts at position 11: ten rows a page.
			Assert.Equal("11", Cell(1, 0));
			Assert.NotNull(GameHarness.Find("2 / 2"));
			g.Click("Wins");
			g.Click("Week");
			Assert.Equal("Wins", Cell(0, 3));
			// The last info_board request shows which rating the Wins tab fetched.
			Assert.Equal("info_board/rating_by_wins/", g.Server.Requests.Last(r => r.StartsWith("info_board/")));

			g.Click("Arena");
			Rect watch = PlayerLoop.Records.First(r => r.Text == "Watch").Rect;
			// The log is taken here so the check below sees only what the replay wrote.
			PlayerLoop.TakeLog();
			g.Click(watch.center.x, watch.center.y);
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.battlefield_quest, 300));
			g.Settle();
			Assert.DoesNotContain(PlayerLoop.TakeLog(), l => l.StartsWith("Exception"));
		}
	}

	// A request to the player comes as the game's notice and is accepted there, which opens the friends' news; a
	// request by a name nobody has is refused with the game's notice; by name it waits for the other player, by number
	// a villager accepts at once, his profile shows his skills under his race and his three things worn beside them; Reject
	// on a profile takes a request back or ends a friendship.
	[Fact]
	public void FriendsAreAskedByNameOrNumberConfirmedAndDropped()
	{
		using (GameHarness g = new GameHarness()) {
			OtherHero(g, "aria-device", "Aria");
			OtherHero(g, "bjorn-device", "Bjorn");
			g.RegisterToVillage("sofia@example.com", "Sofia");
			Post(g, "aria-device", "player/send_friendship/", "to_name", "Sofia");
			g.Click("Inf.Board");
			Assert.True(g.RunUntil(() => GameHarness.Find("Aria wants to be your friend.") != null, 600));
			ClickDialog(g, "Accept");
			g.Click("Friends");
			Assert.True(g.RunUntil(() => GameHarness.Find("Aria") != null, 300));
			// The friendship shows on Aria's side too: her friends list names Sofia.
			Assert.Contains("\"Sofia\"", Post(g, "aria-device", "player/friends/"));
			g.Click("News");
			Assert.NotNull(GameHarness.Find("Aria: "));

			g.Click("Friends");
			AddFriend(g, "Nobody");
			Assert.NotNull(GameHarness.Find("There is no hero with this e-mail and password."));
			ClickDialog(g, "OK");
			AddFriend(g, "Bjorn");
			Assert.NotNull(GameHarness.Find("Bjorn (request sent)"));
			// Adding by number 1 gives the villager Grimbold, accepted at once.
			AddFriend(g, "1");
			Assert.NotNull(GameHarness.Find("Grimbold"));
			ClickRow(g, "Grimbold");
			Rect race = GameHarness.Find("Humans").Rect;
			Rect skills = PlayerLoop.Records.First(r => r.Kind == "Box" && r.Style == "labelwinbackground").Rect;
			// The skills box starts right under the race label, at its left edge.
			Assert.Equal(new Vector2(race.x, race.yMax), skills.position);
			Assert.True(skills.width > 0f && skills.height > 0f);
			// The three textures of nonzero area to the right of the skills box are the three
			// things worn.
			Assert.Equal(3, PlayerLoop.Records.Count(r => r.Kind == "DrawTexture" && r.Rect.x >= skills.xMax && r.Rect.width * r.Rect.height > 0f));
			ClickDialog(g, "BACK");

			ClickRow(g, "Bjorn (request sent)");
			Assert.NotNull(GameHarness.Find("Profile"));
			ClickDialog(g, "Reject");
			Assert.Null(GameHarness.Find("Bjorn (request sent)"));
			ClickRow(g, "Aria");
			ClickDialog(g, "Reject");
			Assert.Null(GameHarness.Find("Aria"));
			// Reject ends the friendship for Aria as well: her list no longer names Sofia.
			Assert.DoesNotContain("Sofia", Post(g, "aria-device", "player/friends/"));
		}
	}

	// Eight players a page: the next page holds the rest and has no next one; a player picked is written to in the chat.
	[Fact]
	public void OnlinePlayersComeEightAPage()
	{
		using (GameHarness g = new GameHarness()) {
			OtherHero(g, "dev1", "Aria");
			OtherHero(g, "dev2", "Bjorn");
			g.RegisterToVillage("sofia@example.com", "Sofia");
			OpenChat(g, "Aria");
			Rect field = GameHarness.Find("TextfieldChat").Rect;
			// The online button is found by place: the last button more than 150 pixels right of
			// the chat field that reaches below the field's top.
			GuiRecord online = PlayerLoop.Records.Last(r => r.Kind == "Button" && r.Rect.x > field.xMax + 150 && r.Rect.yMax > field.y);
			g.Click(online.Rect.center.x, online.Rect.center.y);
			Assert.Equal(ScreenId.online, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("1 / 2"));
			Assert.Equal(8, PlayerLoop.Records.Count(r => r.Style == "ButtonInfRating"));
			g.Click("ButtonInfNext");
			Assert.NotNull(GameHarness.Find("2 / 2"));
			// The second page holds one row, so nine players in all.
			Assert.Equal(1, PlayerLoop.Records.Count(r => r.Style == "ButtonInfRating"));
			g.Click("ButtonInfNext");
			// Next on the last page keeps it at 2 / 2.
			Assert.NotNull(GameHarness.Find("2 / 2"));
			g.Click("ButtonInfPrew");
			ClickRow(g, "Zhala");
			Assert.Equal(ScreenId.chat, GameHarness.Screen);
		}
	}

	// What is sent comes back from the stand-in; a message is made safe for the chat's markup and cut to its length, an
	// empty one is not sent; a name in the chat opens MessageDialog, whose message goes to that player alone.
	[Fact]
	public void ChatPostsAndGetsMessagesBack()
	{
		using (GameHarness g = new GameHarness()) {
			OtherHero(g, "aria-device", "Aria");
			OtherHero(g, "bjorn-device", "Bjorn");
			// Aria posts before Sofia exists, so the line can only come from the server when the
			// chat opens.
			Post(g, "aria-device", "chat/post_message/", "message", "Hello all", "page", "0", "id_to", "0");
			g.RegisterToVillage("sofia@example.com", "Sofia");
			OpenChat(g, "Aria");
			Assert.NotNull(GameHarness.Find(" : Hello all"));

			int posts = g.Requests("chat/post_message/");
			g.Click("TextfieldChat");
			g.Type("   ");
			g.Click("Send");
			// Blank text is not sent: the post count stays the same.
			Assert.Equal(posts, g.Requests("chat/post_message/"));
			g.Click("TextfieldChat");
			string text = "Meet [me] at the <arena>; " + new string('x', 200);
			g.Type(text);
			g.Click("Send");
			// Sofia's own post is read back from the server with her device.
			string mine = Post(g, SystemInfo.deviceUniqueIdentifier, "chat/post_message/", "page", "0");
			// The field still holds the three spaces typed before, so what was sent is them plus
			// text, sanitized and trimmed.
			Assert.Contains("\"message\":\"" + MessageDialog.SanitizeMessage("   " + text, ChatPanel.LargeLimit).Trim() + "\"", mine);
			Assert.StartsWith("Meet (me) at the (arena), xxx", MessageDialog.SanitizeMessage(text, ChatPanel.LargeLimit));

			g.Click("Aria");
			Assert.NotNull(GameHarness.Find("Message"));
			ClickDialog(g, "Send message");
			// Sending with nothing typed keeps the dialog open.
			Assert.NotNull(GameHarness.Find("Message"));
			g.Click("TextFieldHero");
			g.Type("Just you");
			ClickDialog(g, "Send message");
			Assert.Null(GameHarness.Find("Message"));
			Assert.NotNull(GameHarness.Find("  : Just you"));
			// Only Aria's feed carries the private line, and Bjorn's lacks it.
			Assert.Contains("\"private\":true", Post(g, "aria-device", "chat/post_message/", "page", "0"));
			Assert.DoesNotContain("Just you", Post(g, "bjorn-device", "chat/post_message/", "page", "0"));
		}
	}

	// A guild is founded at its price (dialog 157; a too short name is not taken), another hero joins it by its name,
	// the members' list and the guild chat show both; a hero without the shrooms is refused; war and requests tabs open;
	// the founder of a second guild, back on the guild screen, sees his guild.
	[Fact]
	public void GuildIsFoundedJoinedAndTalkedIn()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("sofia@example.com", "Sofia");
			g.Click("Guild");
			Assert.Equal(ScreenId.guild, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Name your new guild. It costs "));
			// One letter is too short, so the naming dialog stays.
			NameGuild(g, "R");
			Assert.NotNull(GameHarness.Find("Name your new guild. It costs "));
			NameGuild(g, "avens");
			// After founding, the hero has no shrooms left.
			Assert.Equal(0, World.Instance.Player.GetMushrooms());
			Assert.NotNull(GameHarness.Find("Sofia"));
			g.Click("Chat");
			g.Click("TextfieldChat");
			g.Type("Hail, Ravens");
			g.Click("Send");
			Assert.NotNull(GameHarness.Find(" : Hail, Ravens"));

			// Restart plays a new hero against the same server, so the guild made above remains.
			g.Restart();
			g.RegisterToVillage("tom@example.com", "Tomas");
			g.Click("Guild");
			NameGuild(g, "ravens");
			Assert.NotNull(GameHarness.Find("Sofia"));
			Assert.NotNull(GameHarness.Find("Tomas"));
			g.Click("Chat");
			Assert.NotNull(GameHarness.Find(" : Hail, Ravens"));
			g.Click("War");
			Assert.NotNull(GameHarness.Find("ButtonInfNext"));
			g.Click("Requests");
			Assert.NotNull(GameHarness.Find("The guild is coming soon with game updates."));

			g.Restart();
			g.RegisterToVillage("poor@example.com", "Poorin");
			// Five shrooms are fewer than the guild's price, which brings the refusal below.
			Post(g, SystemInfo.deviceUniqueIdentifier, "dealer/buy_gold/", "shrooms", "5");
			// The player's data is asked for again so the bought shrooms show in the client.
			ServerHandler.SendPacket(new PlayerInfoPacket2());
			g.Settle();
			Assert.Equal(5, World.Instance.Player.GetMushrooms());
			g.Click("Guild");
			NameGuild(g, "Owls");
			Assert.NotNull(GameHarness.Find("Not enough Mushes"));

			g.Restart();
			g.RegisterToVillage("owen@example.com", "Owen");
			g.Click("Guild");
			NameGuild(g, "Owls");
			g.Click("BACK");
			g.Click("Guild");
			// A hero already in a guild gets no naming dialog.
			Assert.Null(GameHarness.Find("Name your new guild. It costs "));
			Assert.NotNull(GameHarness.Find("Owen"));
		}
	}

	// The chat's own rule for what is written: markup characters made harmless, a long word broken every 15
	// letters, the whole cut to the limit.
	[Fact]
	public void MessagesAreMadeSafeForTheChat()
	{
		// "[" and "]" become parentheses, a newline a space, ";" a comma, and "=" is doubled.
		Assert.Equal("(b)x(/b) a,b ==c", MessageDialog.SanitizeMessage("[b]x[/b]\na;b =c", 256));
		// Twenty letters with no space get a space after the fifteenth.
		Assert.Equal("abcdefghijklmno pqrst", MessageDialog.SanitizeMessage("abcdefghijklmnopqrst", 256));
		// The limit 5 cuts the text after "abcde".
		Assert.Equal("abcde", MessageDialog.SanitizeMessage("abcdefgh ij", 5));
	}

	// A hero played on another device of the stand-in (its device id): made with the game's requests. Returns the answer.
	internal static string OtherHero(GameHarness g, string device, string name)
	{
		Post(g, device, "check_resources/");
		return Post(g, device, "player/change_skin/", "name", name, "gender", "f", "race", "3", "head", "1", "body", "1");
	}

	internal static string Post(GameHarness g, string device, string path, params string[] fields)
	{
		// Every request carries device_ID, which picks the hero; hs is sent empty.
		Dictionary<string, string> form = new Dictionary<string, string> { { "device_ID", device }, { "hs", "" } };
		// fields are name and value pairs. An odd last name has no value and is dropped.
		for (int i = 0; i + 1 < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
		using (HttpClient http = new HttpClient())
			return http.PostAsync(g.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
	}

	// The chat, reached as a player reaches it: the profile of one asked to be a friend (on the board), Send message.
	static void OpenChat(GameHarness g, string friend)
	{
		g.Click("Inf.Board");
		g.Click("Friends");
		AddFriend(g, friend);
		ClickRow(g, friend + " (request sent)");
		ClickDialog(g, "Send message");
		Assert.Equal(ScreenId.chat, GameHarness.Screen);
	}

	static void AddFriend(GameHarness g, string name)
	{
		g.Click("Add a friend");
		g.Click("TextFieldHero");
		g.Type(name);
		ClickDialog(g, "OK");
	}

	static void NameGuild(GameHarness g, string name)
	{
		g.Click("TextFieldHero");
		g.Type(name);
		ClickDialog(g, "OK");
	}

	// A dialog's button (its label; the screen's own BACK is drawn after the dialogs).
	static void ClickDialog(GameHarness g, string text)
	{
		GuiRecord r = PlayerLoop.Records.Last(x => x.Kind == "Label" && x.Text == text);
		g.Click(r.Rect.center.x, r.Rect.center.y);
	}

	// The button of the list row showing that name.
	static void ClickRow(GameHarness g, string name)
	{
		float y = GameHarness.Find(name).Rect.center.y;
		// The row's button is the last ButtonInfRating whose height spans the label's centre.
		GuiRecord b = PlayerLoop.Records.Last(r => r.Style == "ButtonInfRating" && r.Rect.yMin <= y && r.Rect.yMax >= y);
		g.Click(b.Rect.center.x, b.Rect.center.y);
	}

	// The text of a rating table cell (row 0 = the titles).
	static string Cell(int row, int column)
	{
		GuiRecord pos = GameHarness.Find("Position");
		List<GuiRecord> cells = PlayerLoop.Records.SkipWhile(r => r != pos).TakeWhile(r => r.Kind == "Label").ToList();
		// Columns are counted from the title row: the labels level with Position.
		int columns = cells.TakeWhile(r => r.Rect.y == pos.Rect.y).Count();
		// Cells run row by row, so with 4 columns cell (1, 3) is index 7.
		return cells[row * columns + column].Text;
	}
}
