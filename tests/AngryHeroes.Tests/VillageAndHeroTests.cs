using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The village (HUD, scrolling, the buildings' names), the hero screen (equipping, training), hero edit and the
// hero compare screen, through World and the server stand-in.
public class VillageAndHeroTests
{
	// The HUD shows the server's values; the names of the next location's buildings lie right of the screen until the
	// right stick scrolls there; a name opens its building, and the mansion (no building type) its screen too, with no
	// exception; the golden mine, below its level (the server's {min_level}), is refused with dialog 133.
	[Fact]
	public void VillageScrollsAndItsBuildingsOpenTheirScreens()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("vala@example.com", "Vala");
			// These are the hero's starting 200 gold and 10 shrooms on the HUD.
			Assert.Equal("labelhud", GameHarness.Find("200").Style);
			Assert.Equal("labelhud", GameHarness.Find("10").Style);
			Assert.True(GameHarness.Find("Tavern").Rect.x > Screen.width);

			g.Click("ButtonArrowR1");
			Assert.InRange(GameHarness.Find("Tavern").Rect.center.x, 0f, Screen.width);
			Assert.NotNull(GameHarness.Find("ButtonArrowL1"));
			g.Click("Tavern");
			Assert.Equal(ScreenId.tavern, GameHarness.Screen);

			g.Click("BACK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			// Taking the log here clears earlier lines, so only the mansion's own exceptions are
			// checked.
			PlayerLoop.TakeLog();
			g.Click("Mansion");
			Assert.Equal(ScreenId.mansion, GameHarness.Screen);
			Assert.DoesNotContain(PlayerLoop.TakeLog(), l => l.StartsWith("Exception"));
			g.Click("Golden Mine");
			// Refused below its level, the mine leaves the player on the mansion screen.
			Assert.Equal(ScreenId.mansion, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Your level is too low for this building yet."));
		}
	}

	// Training is paid in gold, the cost growing from level 7 on: agility 5 -> 11 costs 1+4+12+24+40+61 gold, the next
	// level (87) is refused with dialog 17; Back asks to keep the levels: No reads the server's back, Yes sends them.
	// Equipping: an item above the hero's level is refused (dialog 16), one of his level goes to its slot and is drawn
	// there; a drag from its slot to the bag takes it off. Back sends the places (shop/buy/). A later start on another
	// device finds the level kept and the weapon worn; a double tap on its slot takes it off (the Effects tab loses its
	// +2), and Back sends it in the bag.
	[Fact]
	public void HeroEquipsAndTrainsAndTheServerKeepsIt()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("vala@example.com", "Vala");
			PlayerData hero = World.Instance.Player;
			g.Click("Hero");
			g.Click("Skills");
			for (int i = 0; i < 6; i++) ClickPlus(g, SkillType.agility);
			Assert.Equal(11, hero.GetSkillLevel(SkillType.agility));
			// Agility 5 to 11 costs 1 + 4 + 12 + 24 + 40 + 61 = 142, which leaves 58, short of the
			// next level's 87.
			Assert.Equal(200 - 142, hero.GetGold());
			ClickPlus(g, SkillType.agility);
			Assert.Equal(11, hero.GetSkillLevel(SkillType.agility));
			Assert.NotNull(GameHarness.Find("You don't have enough "));
			g.Click("OK");
			g.Click("BACK");
			Assert.Contains(PlayerLoop.Records, r => r.Text != null && r.Text.Contains("Agility +6"));
			g.Click("NO");
			// NO reads the server's values back, so agility 5 and 200 gold return.
			Assert.True(g.RunUntil(() => hero.GetSkillLevel(SkillType.agility) == 5 && hero.GetGold() == 200));

			g.Click("Hero");
			g.Click("Skills");
			ClickPlus(g, SkillType.agility);
			g.Click("BACK");
			g.Click("YES");
			// YES sends the one level bought, agility 6 for 1 gold.
			Assert.Equal("player/skills_up/", g.Server.Requests.Last(r => r.StartsWith("player/")));

			Buy(g, "weapon_1", "helmet_2");
			g.Click("Hero");
			g.Click("Inventory");
			List<GuiRecord> bag = Records("ButtonInventoryItem");
			GuiRecord onHero = Records("ButtonInventoryItemEmpty")[0];
			// A move within the bag empties the place the item left.
			g.Drag(bag[1], bag[3]);
			Assert.Null(hero.GetItem(1, ItemLocation.bag, HolderFilter.bag_holders));
			g.Drag(bag[3], bag[1]);
			Assert.Null(hero.GetItem(3, ItemLocation.bag, HolderFilter.bag_holders));
			// bag[1] is helmet_2, above the hero's level, so dialog 16 refuses it and nothing is
			// worn.
			g.Drag(bag[1], onHero);
			Assert.NotNull(GameHarness.Find("This item requires "));
			g.Click("OK");
			Assert.Null(hero.GetItem(0, ItemLocation.equip, HolderFilter.bag_holders));
			g.Drag(bag[0], onHero);
			Assert.Equal("weapon_1", hero.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders).itemId);
			GuiRecord worn = Records("ButtonInventoryItemEmpty").Single(r => r.Texture == "icon_weapon_1");
			g.Drag(worn, bag[2]);
			Assert.Null(hero.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders));
			Assert.Equal("weapon_1", hero.GetItem(2, ItemLocation.bag, HolderFilter.bag_holders).itemId);
			g.Drag(bag[2], onHero);
			g.Click("BACK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal("shop/buy/", g.Server.Requests.Last(r => r.StartsWith("shop/")));

			g.Restart();
			SignIn(g, "vala@example.com");
			hero = World.Instance.Player;
			Assert.Equal(6, hero.GetSkillLevel(SkillType.agility));
			// The server kept 199 gold less the 150 the two bought items cost.
			Assert.Equal(199 - 150, hero.GetGold());
			g.Click("Hero");
			Assert.Equal("weapon_1", hero.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders).itemId);
			Assert.Equal("helmet_2", hero.GetItem(1, ItemLocation.bag, HolderFilter.bag_holders).itemId);

			g.Click("Inventory");
			// The first click goes to the loop directly, so the pair is read as one double tap on
			// the slot drawn where it was before the restart.
			PlayerLoop.Click(worn.Rect.center.x, worn.Rect.center.y);
			g.Click(worn.Rect.center.x, worn.Rect.center.y);
			Assert.Equal("weapon_1", hero.GetItem(0, ItemLocation.bag, HolderFilter.bag_holders).itemId);
			g.Click("Effects");
			// The Effects tab shows the weapon's +2 only while it is worn.
			Assert.False(GameHarness.Shows("+2"));
			g.Click("BACK");
			g.Restart();
			SignIn(g, "vala@example.com");
			Assert.Null(World.Instance.Player.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders));
			Assert.Equal("weapon_1", World.Instance.Player.GetItem(0, ItemLocation.bag, HolderFilter.bag_holders).itemId);
		}
	}

	// Hero edit, from the shrooms dealer, at the price table's price: a new name, gender and race are saved
	// (player/change_skin/, the shrooms taken); a second change with too few shrooms left is refused by the screen
	// (the dealer's notice of the mixture's price) and nothing is sent.
	[Fact]
	public void HeroEditSavesTheNewLookUntilTheShroomsRunOut()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("vala@example.com", "Vala");
			g.Click("Mush Dealer");
			g.Click("edit_hero_on");
			Assert.Equal(ScreenId.hero_edit, GameHarness.Screen);
			g.Click("Male");
			g.Click("Orcs");
			g.Click("Vala");
			for (int i = 0; i < 4; i++) PlayerLoop.Key(KeyCode.Backspace);
			g.Type("Grom");
			// "Save 6" shows the price in shrooms: 10 - 6 = 4 left.
			g.Click("Save 6");
			PlayerData hero = World.Instance.Player;
			Assert.Equal(ScreenId.shrooms, GameHarness.Screen);
			Assert.Equal("Grom", hero.GetName());
			Assert.Equal(Gender.male, hero.CurrGender);
			Assert.Equal(CharacterRace.orc, hero.CurrRace);
			Assert.Equal(4, hero.GetMushrooms());

			int sent = g.Requests("player/change_skin/");
			g.Click("edit_hero_on");
			g.Click("Female");
			// 4 shrooms are fewer than 6, so the screen refuses the save and stays open.
			g.Click("Save 6");
			Assert.Equal(ScreenId.hero_edit, GameHarness.Screen);
			Assert.True(GameHarness.Shows("Magic Smoxing Mixture ain't free"));
			Assert.Equal(sent, g.Requests("player/change_skin/"));
		}
	}

	// A Facebook account joined to one hero, signed in by another: the compare screen shows both from the server's
	// user1/user2; the left hero's details come in a window; keeping the left (this device's) hero goes back on with it.
	[Fact]
	public void HeroCompareShowsBothAndKeepsTheLeftHero()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("fay@example.com", "Fay");
			ServerHandler.SendPacket(new FacebookLoginPacket("fb1", "token1"));
			g.Settle();
			g.Restart();
			g.RegisterToVillage("gus@example.com", "Gus");
			ServerHandler.SendPacket(new FacebookLoginPacket("fb1", "token1"));
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.facebook_synch));
			g.Settle();
			GuiRecord left = GameHarness.Find("Gus"), right = GameHarness.Find("Fay");
			// The device's own hero, Gus, is drawn on the left.
			Assert.True(left.Rect.x < right.Rect.x);

			g.Click(left.Rect.x + 80, 620);
			Assert.Equal("Gus", PlayerLoop.Records.Last(r => r.Style == "WindowTitle").Text);
			Assert.NotNull(GameHarness.Find("Attack: "));
			g.Click("OK");
			g.Click(left.Rect.x + 280, 620);
			Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.village));
			Assert.Equal("Gus", World.Instance.Player.GetName());
			Assert.Equal("player/facebook_keep/", g.Server.Requests.Last(r => r.StartsWith("player/f")));
		}
	}

	static List<GuiRecord> Records(string style)
	{
		return PlayerLoop.Records.Where(r => r.Style == style).ToList();
	}

	// The "+" of a skill on the skills tab (one a row: attack, defence, agility, health, luck).
	static void ClickPlus(GameHarness g, SkillType skill)
	{
		// ElementAt counts from 0 and the rows follow the skills from attack as 1, hence the value
		// less one.
		GuiRecord plus = PlayerLoop.Records.Where(r => r.Text == "+").ElementAt((int)skill - 1);
		g.Click(plus.Rect.center.x, plus.Rect.center.y);
	}

	// Buys merchant offers into the bag with the game's own packets (the merchant's screen is another job).
	static void Buy(GameHarness g, params string[] keys)
	{
		Dictionary<string, object> shop = null;
		ServerHandler.SendPacketWithHandler(new ShopItemsPacket(), (s, e) => shop = (Dictionary<string, object>)s);
		Assert.True(g.RunUntil(() => shop != null));
		List<Item> items = new List<Item>();
		foreach (Dictionary<string, object> d in (ArrayList)shop["items"])
			if (keys.Contains((string)d["item_id"])) items.Add(new Item(d) { slot = items.Count });
		ServerHandler.SendPacket(new BuyItemsPacket(items));
		// The last slot being filled shows the bought items have come back.
		Assert.True(g.RunUntil(() => World.Instance.Player.GetItem(items.Count - 1, ItemLocation.bag, HolderFilter.bag_holders) != null));
		g.Settle();
	}

	static void SignIn(GameHarness g, string mail)
	{
		g.SignIn(mail, "secret1");
		Assert.Equal(ScreenId.village, GameHarness.Screen);
		g.CloseNotices();
	}
}
