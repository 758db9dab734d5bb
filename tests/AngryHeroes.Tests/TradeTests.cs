using System.Linq;
using UnityEngine;
using Xunit;

// The trade jobs as the player meets them: the merchant, the market and the forge, the shrooms dealer and the slot
// machine, each reached from the village through the game's own screens, the stand-in server answering.
public class TradeTests
{
	/// <summary>
	/// The hero is read anew each time, since a restart puts a new PlayerData in World.
	/// </summary>
	static PlayerData Hero
	{
		get { return World.Instance.Player; }
	}

	// The i-th place of the bag the merchant screen draws (its empty-place style lies under every place).
	static GuiRecord BagSlot(int i)
	{
		// The empty-place style is drawn under every bag place, taken or not, so the i-th record
		// is the i-th place.
		return PlayerLoop.Records.Where(r => r.Style == "ButtonItemInventoryEmty").ElementAt(i);
	}

	// Whether a drawn text holds that part (a long text is drawn a line at a time).
	// Clicks the last text drawn as a label (a window's own button text, not the screen's BACK button drawn after it).
	static void ClickLabel(GameHarness g, string text)
	{
		// Last, because the screen's own BACK is drawn after the window's label and would be taken
		// first.
		GuiRecord r = PlayerLoop.Records.Last(x => x.Text == text && x.Style == "label");
		g.Click(r.Rect.center.x, r.Rect.center.y);
	}

	static void ToMerchant(GameHarness g)
	{
		while (GameHarness.Find("Merchant").Rect.x > Screen.width) g.Click("ButtonArrowR1");
		g.Click("Merchant");
		Assert.Equal(ScreenId.merchant, GameHarness.Screen);
	}

	// The merchant's shelves come from shop/items/ by category; dragging a thing to the bag buys it and dragging it back
	// calls the purchase off, with the money changing on the client only; leaving asks (window 83) and Yes sends
	// shop/buy/, whose answer is what the hero has afterwards; a later visit sells a thing back (shop/sale/). A thing
	// dragged from the shelf onto the hero is drawn in its place and bought worn, which a later start finds; dragged
	// from its place into the bag, it is sent there on leaving.
	[Fact]
	public void MerchantBuysAndSellsByDraggingAndSettlesOnLeaving()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("trade@example.com", "Tess");
			ToMerchant(g);
			Assert.NotNull(GameHarness.Find("icon_weapon_1"));
			Assert.Null(GameHarness.Find("icon_helmet_1"));

			// The hero starts with 200 gold; weapon_1 costs 50, so 200 - 50 = 150.
			g.Drag(GameHarness.Find("icon_weapon_1"), BagSlot(0));
			Assert.Equal(150, Hero.GetGold());
			Assert.NotNull(GameHarness.Find("150"));
			g.Click("Outfit");
			Assert.NotNull(GameHarness.Find("icon_helmet_1"));
			// helmet_1 costs 25, so 150 - 25 = 125.
			g.Drag(GameHarness.Find("icon_helmet_1"), BagSlot(1));
			Assert.Equal(125, Hero.GetGold());
			// Dropping the weapon back on the shelf calls off its purchase: 125 + 50 = 175.
			g.Drag(GameHarness.Find("icon_weapon_1"), GameHarness.Find("icon_armor_1"));
			Assert.Equal(175, Hero.GetGold());
			// Buying and calling off change only the client; nothing is sent until the player
			// leaves.
			Assert.Equal(0, g.Requests("shop/buy/"));

			g.Click("BACK");
			// The double space is part of the screen's own text.
			Assert.NotNull(GameHarness.Find("you're  about to buy:"));
			g.Click("YES");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal(1, g.Requests("shop/buy/"));
			Item helmet = Hero.GetItems(ItemFilter.all).Single(it => it.itemId == "helmet_1");
			// A serverId not equal to 0 shows the item was taken from shop/buy/'s answer.
			Assert.NotEqual(0, helmet.serverId);
			Assert.Equal(175, Hero.GetGold());

			ToMerchant(g);
			g.Drag(GameHarness.Find("icon_helmet_1"), GameHarness.Find("icon_weapon_1"));
			// Selling back the helmet bought for 25 pays 12: 175 + 12 = 187.
			Assert.Equal(187, Hero.GetGold());
			g.Click("BACK");
			Assert.NotNull(GameHarness.Find("you're  about to sell:"));
			g.Click("YES");
			Assert.Equal(1, g.Requests("shop/sale/"));
			Assert.Equal(187, Hero.GetGold());
			Assert.DoesNotContain(Hero.GetItems(ItemFilter.all), it => it.itemId == "helmet_1");

			ToMerchant(g);
			g.Drag(GameHarness.Find("icon_weapon_1"), GameHarness.Find("ButtonInventoryItemEmpty"));
			// Bought worn, it costs the same 50: 187 - 50 = 137.
			Assert.Equal(137, Hero.GetGold());
			Assert.Contains(PlayerLoop.Records, r => r.Style == "ButtonInventoryItemEmpty" && r.Texture == "icon_weapon_1");
			g.Click("BACK");
			g.Click("YES");
			Assert.Equal(2, g.Requests("shop/buy/"));
			g.Restart();
			g.SignIn("trade@example.com", "secret1");
			g.CloseNotices();
			Assert.Equal(137, Hero.GetGold());
			// Slot 3 of equip is where this weapon is worn.
			Assert.Equal("weapon_1", Hero.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders).itemId);

			ToMerchant(g);
			g.Drag(PlayerLoop.Records.Single(r => r.Style == "ButtonInventoryItemEmpty" && r.Texture == "icon_weapon_1"), BagSlot(0));
			// Nothing was bought on this visit, so BACK sends the move at once, with no window 83
			// and no YES.
			g.Click("BACK");
			Assert.Equal(3, g.Requests("shop/buy/"));
			Assert.Null(Hero.GetItem(3, ItemLocation.equip, HolderFilter.bag_holders));
			Assert.Equal("weapon_1", Hero.GetItem(0, ItemLocation.bag, HolderFilter.bag_holders).itemId);
		}
	}

	// No on leaving (window 83) takes the visit's purchases back and sends nothing; a thing dearer than the hero's gold is
	// refused with the merchant's notice; a drop on a taken place of a full bag opens window 48 and buys nothing; New Items (shop/regenerate/) refills the shelves for its price in shrooms; a boost
	// dropped on the hero is bought and used at once (shop/buy_and_use/) once the player says so, the visit's purchases
	// settled first (window 83 with the boost's line, shop/buy/), so that leaving afterwards keeps them.
	[Fact]
	public void MerchantRollsBackRefusesAFullBagAndRenewsItsGoods()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("trade@example.com", "Tess");
			ToMerchant(g);
			g.Drag(GameHarness.Find("icon_weapon_1"), BagSlot(0));
			// This purchase is taken back by NO, so the gold must return to 200.
			Assert.Equal(150, Hero.GetGold());
			g.Click("BACK");
			g.Click("NO");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal(200, Hero.GetGold());
			Assert.DoesNotContain(Hero.GetItems(ItemFilter.all), it => it.itemId == "weapon_1");
			Assert.Equal(0, g.Requests("shop/buy/"));

			ToMerchant(g);
			g.Click("Outfit");
			g.Drag(GameHarness.Find("icon_helmet_1"), BagSlot(0));
			g.Drag(GameHarness.Find("icon_shield_1"), BagSlot(1));
			g.Drag(GameHarness.Find("icon_armor_1"), BagSlot(2));
			g.Click("Magic");
			g.Drag(GameHarness.Find("icon_amulet_1"), BagSlot(3));
			// Helmet, shield, armor and amulet come to 125 gold: 200 - 125 = 75.
			Assert.Equal(75, Hero.GetGold());
			g.Click("Outfit");
			// helmet_2 costs more than the 75 left, so it is refused and the gold stays.
			g.Drag(GameHarness.Find("icon_helmet_2"), BagSlot(4));
			Assert.True(GameHarness.Shows("Hey pal, if you want Iron Helmet you should get"));
			Assert.Equal(75, Hero.GetGold());
			g.Click("OK");
			g.Click("Magic");
			g.Drag(GameHarness.Find("icon_ring_1"), BagSlot(4));
			// ring_1 takes 25 more, 75 - 25 = 50, and fills the fifth place, the last of the bag.
			Assert.Equal(50, Hero.GetGold());
			g.Click("Weapons");
			// Place 0 is taken and the bag is full, so the drop opens window 48.
			g.Drag(GameHarness.Find("icon_weapon_1"), BagSlot(0));
			Assert.True(GameHarness.Shows("There is no room in your inventory"));
			Assert.Equal(50, Hero.GetGold());
			Assert.NotNull(GameHarness.Find("icon_weapon_1"));
			g.Click("OK");

			g.Click("New Items");
			Assert.Equal(1, g.Requests("shop/regenerate/"));
			// New Items costs one shroom: 10 - 1 = 9.
			Assert.Equal(9, Hero.GetMushrooms());
			Assert.NotNull(GameHarness.Find("icon_weapon_1"));

			g.Click("Boosts");
			g.Drag(GameHarness.Find("icon_boost_attack"), GameHarness.Find("ButtonInventoryItemEmpty"));
			Assert.True(GameHarness.Shows("Do you want to use"));
			g.Click("OK");
			Assert.NotNull(GameHarness.Find("you're  about to buy:"));
			Assert.True(GameHarness.Shows("The boost works on your hero at once."));
			g.Click("YES");
			Assert.Equal(1, g.Requests("shop/buy/"));
			Assert.Equal(1, g.Requests("shop/buy_and_use/"));
			// The boost costs two shrooms: 9 - 2 = 7.
			Assert.Equal(7, Hero.GetMushrooms());
			Assert.True(Hero.GetInventory().HasActiveBoost(SkillType.attack));
			// The purchases were settled with the boost, so leaving asks nothing and keeps them,
			// gold still 50.
			g.Click("BACK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Equal(50, Hero.GetGold());
			Assert.Contains(Hero.GetItems(ItemFilter.all), it => it.itemId == "ring_1");
		}
	}

	static IxtaFen.SlotMachineView SlotView
	{
		get { return (IxtaFen.SlotMachineView)World.GetCurrentScreen().GetScreenCanvas(); }
	}

	static void Tap(IxtaFen.ElementBase button)
	{
		// Two frames let the press reach the view and the view redraw.
		PlayerLoop.Click(button.ScreenRect.center.x, button.ScreenRect.center.y);
		PlayerLoop.RunFrames(2);
	}

	// The pictures the three reels show on their win line (1..8 in the reels' order).
	static int[] WinLine()
	{
		Rect tape = SlotView.SlotMashineTape.ScreenRect;
		// The win line lies a third of the way down the tape, and a picture counts when its top is
		// within 1 px of it.
		float y = tape.y + tape.height / 3f;
		return PlayerLoop.Records.Where(r => r.Kind == "DrawTexture" && Mathf.Abs(r.Rect.y - y) < 1f && r.Rect.x >= tape.x - 1f && r.Rect.x < tape.xMax)
			.OrderBy(r => r.Rect.x).Select(r => IxtaFen.SlotMashineTape.symbolNames.IndexOf(r.Texture) + 1).ToArray();
	}

	// The slot machine (reached from the tavern) loads its table (gambling/slot_machine_index/), takes the gold bet on
	// Spin (gambling/start_slot_machine/), the three reels stop on the pictures the server drew, and a win is collected
	// on the next action: gambling/slot_machine_finish/ credits it, as much as the win line's row of the table pays.
	[Fact]
	public void SlotMachineStopsOnTheDrawAndCreditsTheWin()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("slots@example.com", "Tess");
			while (GameHarness.Find("Tavern").Rect.x > Screen.width) g.Click("ButtonArrowR1");
			g.Click("Tavern");
			g.Click("Slotmachine");
			Assert.Equal(ScreenId.slot_mashine, GameHarness.Screen);
			Assert.Equal(1, g.Requests("gambling/slot_machine_index/"));
			// The table's pay for each row, 0..9.
			int[] pays = { 100, 50, 25, 20, 15, 10, 5, 3, 2, 1 };
			for (int spin = 1; spin <= 30; spin++) {
				int gold = Hero.GetGold();
				// While the reels turn the drawing never settles: a press is followed only until its effect shows.
				Tap(SlotView.Button_Spin_ex);
				Assert.True(g.RunUntil(() => SlotView.Button_Stop_1.IsEnabled));
				Assert.Equal(spin, g.Requests("gambling/start_slot_machine/"));
				// Each spin bets one gold.
				Assert.Equal(gold - 1, Hero.GetGold());
				Tap(SlotView.Button_Stop_1);
				Tap(SlotView.Button_Stop_2);
				Tap(SlotView.Button_Stop_3);
				Assert.True(g.RunUntil(() => SlotView.SlotMashineTape.IsStoped()));
				// Two more frames make sure the stopped reels are what the records hold.
				PlayerLoop.RunFrames(2);
				int[] line = WinLine();
				Assert.Equal(3, line.Length);
				int artifacts = line.Count(p => p == 1);
				// Three alike pay the row of their picture less one; if not, two of picture 1 pay
				// row 8 and one pays row 9. For example, three of picture 3 give row 2, so gold -
				// 1 + 25.
				int row = line[0] == line[1] && line[1] == line[2] ? line[0] - 1 : artifacts == 2 ? 8 : artifacts == 1 ? 9 : -1;
				if (row < 0) {
					Assert.Equal(gold - 1, Hero.GetGold());
					continue;
				}
				// Any next action collects the win; this press is used for it.
				Tap(SlotView.ButtonTextureEx_Prev);
				Assert.True(g.RunUntil(() => g.Requests("gambling/slot_machine_finish/") == 1));
				// Row 0 also carries 1000 gold on top of its 100.
				Assert.True(g.RunUntil(() => Hero.GetGold() == gold - 1 + pays[row] + (row == 0 ? 1000 : 0)));
				// The first win ends the test, and 30 spins without one fail it.
				return;
			}
			Assert.Fail("no win in 30 spins");
		}
	}

	// The shrooms dealer (a building of the village): gold for shrooms (dealer/buy_gold/, 100 gold a shroom) at two
	// amounts, more shrooms than the hero has refused; the earn page; a shrooms pack through the Android bridge, whose
	// store answers unpaid (no signed purchase), adds nothing; the other way to pay opens the page dealer/mgates_url/
	// names; a purchase the store signed (a test's own answer) goes to dealer/buy_shrooms_market/, whose signature the
	// stand-in cannot check, so nothing is added either. With no shrooms left the merchant's New Items says so, and the
	// slot machine offers no shroom bet (Spin stays off: its bets are steps up to half the money the hero has).
	[Fact]
	public void DealerSellsGoldForShroomsAndAddsNoUnpaidShrooms()
	{
		const string store = "com.angryheroesgame.inapp.GameActivity";
		using (GameHarness g = new GameHarness()) {
			try {
				g.RegisterToVillage("dealer@example.com", "Tess");
				g.Click("Mush Dealer");
				Assert.Equal(ScreenId.shrooms, GameHarness.Screen);
				g.Click("buy_gold_on");
				g.Click("Add");
				// One shroom gives 100 gold: 200 + 100 = 300, and 10 - 1 = 9 shrooms.
				Assert.Equal(300, Hero.GetGold());
				Assert.Equal(9, Hero.GetMushrooms());
				g.Click("buy_gold_on");
				GuiRecord track = GameHarness.Find("scroll_guard_2");
				// A click near the track's right end asks for more shrooms than the hero has, so
				// the screen refuses it and sends nothing.
				g.Click(track.Rect.xMax - 5f, track.Rect.center.y);
				g.Click("Add");
				Assert.True(GameHarness.Shows("you need more"));
				Assert.Equal(1, g.Requests("dealer/buy_gold/"));
				g.Click("OK");

				GuiRecord thumb = GameHarness.Find("scroll_guard_1");
				// The thumb moves back a ninth of its travel, to the 9 shrooms left: 300 + 9 × 100
				// = 1200 gold, 0 shrooms.
				g.Click(thumb.Rect.center.x - (track.Rect.width - track.Rect.height) / 9f, track.Rect.center.y);
				g.Click("Add");
				Assert.Equal(1200, Hero.GetGold());
				Assert.Equal(0, Hero.GetMushrooms());

				g.Click("earn_shroo_on");
				Assert.True(GameHarness.Shows("GATHERING"));
				g.Click("CAVE");
				Assert.True(GameHarness.Shows("The Mush Cave opens at level"));
				g.Click("OK");

				ClickLabel(g, "BACK");
				g.Click("buy_shroo_on");
				g.Click("pay_goo_on");
				// The lock is held while the call log is read.
				lock (AndroidJavaObject.Calls) Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith(store + ".ShroomsPurchase("));
				Assert.Equal(0, g.Requests("dealer/buy_shrooms_market/"));
				g.Click("pay_oth_on");
				Assert.Equal(1, g.Requests("dealer/mgates_url/"));
				Assert.Contains(PlayerLoop.TakeLog(), l => l.Contains("OpenURL " + g.Url + "dealer/mgates/"));

				// The store's answers are set before leaving, and the dealer sends the signed
				// purchase as the player goes back.
				AndroidJavaObject.Answer(store, "GetInAppRequest", "{\"orderId\":\"1\",\"productId\":\"shrooms_55\"}");
				AndroidJavaObject.Answer(store, "GetInAppSignature", "c2lnbmF0dXJl");
				ClickLabel(g, "BACK");
				ClickLabel(g, "BACK");
				Assert.Equal(ScreenId.village, GameHarness.Screen);
				Assert.Equal(1, g.Requests("dealer/buy_shrooms_market/"));
				Assert.Equal(0, Hero.GetMushrooms());
			} finally {
				AndroidJavaObject.Reset();
			}

			ToMerchant(g);
			g.Click("New Items");
			Assert.True(GameHarness.Shows("if you want New Items bring me some"));
			Assert.Equal(0, g.Requests("shop/regenerate/"));
			g.Click("OK");
			g.Click("BACK");
			while (GameHarness.Find("Tavern").Rect.x > Screen.width) g.Click("ButtonArrowR1");
			g.Click("Tavern");
			g.Click("Slotmachine");
			Assert.True(g.RunUntil(() => SlotView.Button_Spin_ex.IsEnabled));
			// With 0 shrooms no shroom bet exists, so Spin turns off and a press sends nothing.
			Tap(SlotView.ToggleButton_shroo);
			Assert.False(SlotView.Button_Spin_ex.IsEnabled);
			Tap(SlotView.Button_Spin_ex);
			PlayerLoop.RunFrames(30);
			Assert.Equal(0, g.Requests("gambling/start_slot_machine/"));
			Tap(SlotView.ToggleButton_gold);
			Assert.True(SlotView.Button_Spin_ex.IsEnabled);
		}
	}

	// The forge shows only that it is coming; the market's canvas offers the intro and the tower's cost table (its
	// battle, Facebook, scroll and info-board buttons stay hidden, as MarketScreen.Init says).
	[Fact]
	public void ForgeAndMarketOfferWhatTheirCanvasesHold()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("market@example.com", "Tess");
			g.Click("Forge");
			Assert.Equal(ScreenId.forge, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Coming soon"));
			g.Click("BACK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);

			while (GameHarness.Find("Market").Rect.x > Screen.width) g.Click("ButtonArrowR1");
			g.Click("Market");
			Assert.Equal(ScreenId.market, GameHarness.Screen);
			// These buttons are on the canvas but hidden, so they are never drawn.
			Assert.Null(GameHarness.Find("Battle"));
			Assert.Null(GameHarness.Find("Test FaceBook"));
			// "Button" is the text of the canvas button that opens the cost table.
			g.Click("Button");
			Assert.Equal(ScreenId.table_cost, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Slots for items"));
			ClickLabel(g, "BACK");
			Assert.Equal(ScreenId.market, GameHarness.Screen);
			g.Click("INTRO");
			Assert.Equal(ScreenId.intro, GameHarness.Screen);
			Assert.NotNull(GameHarness.Find("Skip"));
		}
	}
}
