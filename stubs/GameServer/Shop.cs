// Stand-in for the game's server: things (the catalogue, the merchant's shelves, the hero's bags and worn
// things), the shrooms dealer, the slot machine and the bartender.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServerStandIn
{
	// A sort of thing (the client's Item table without the owner's part).
	sealed class ItemDef
	{
		public string Key, Kind, Name, Boost;
		public int Level, Gold, Shrooms;
		public Dictionary<string, int> Skills = new Dictionary<string, int>(), Percent = new Dictionary<string, int>();
	}

	// A thing a hero owns: where it lies (holder and slot); a working boost lasts until Until.
	sealed class Thing
	{
		public int Id;
		public ItemDef Def;
		public string Holder;
		public int Slot;
		public bool IsNew, Moved;
		public DateTime Until;
	}

	public sealed partial class GameServer
	{
		// ItemKind numbers: the index; a worn kind's equipment slot is its number - 1.
		static readonly string[] Kinds = { "none", "helmet", "amulet", "armor", "weapon", "shield", "ring", "potions", "boost" };
		static readonly List<ItemDef> Catalogue = MakeCatalogue();
		const int ShopNewItemsPrice = 1, BoostSeconds = 3600, GoldPerShroom = 100, AleId = 1, AlePrice = 2;
		int nextThingId = 1;

		// Five tiers of each worn kind (the last paid in shrooms), two potions, a boost per skill.
		static List<ItemDef> MakeCatalogue()
		{
			List<ItemDef> list = new List<ItemDef>();
			string[] tiers = { "Wooden", "Iron", "Steel", "Knight's", "Royal" };
			int[] levels = { 1, 3, 5, 8, 12 };
			string[] nouns = { null, "Helmet", "Amulet", "Armour", "Sword", "Shield", "Ring" };
			string[][] skills = { null, new[] { "defence" }, new[] { "luck", "health" }, new[] { "defence", "health" }, new[] { "attack" }, new[] { "defence", "agility" }, new[] { "agility", "luck" } };
			for (int k = 1; k <= 6; k++)
			{
				for (int t = 1; t <= 5; t++)
				{
					ItemDef d = new ItemDef { Key = Kinds[k] + "_" + t, Kind = Kinds[k], Name = tiers[t - 1] + " " + nouns[k], Level = levels[t - 1] };
					int weight = k == 3 || k == 4 ? 2 : 1;
					d.Skills[skills[k][0]] = t * weight;
					if (skills[k].Length > 1)
					{
						d.Skills[skills[k][1]] = Math.Max(1, t / 2);
					}
					if (t < 5)
					{
						d.Gold = 25 * t * t * weight;
					}
					else
					{
						d.Shrooms = 8 * weight;
					}
					list.Add(d);
				}
			}
			ItemDef small = new ItemDef { Key = "potion_small", Kind = "potions", Name = "Small Healing Potion", Level = 1, Gold = 20 };
			small.Skills["health"] = 40;
			ItemDef large = new ItemDef { Key = "potion_large", Kind = "potions", Name = "Large Healing Potion", Level = 1, Shrooms = 1 };
			large.Skills["health"] = 150;
			list.Add(small);
			list.Add(large);
			foreach (string s in SkillNames)
			{
				ItemDef b = new ItemDef { Key = "boost_" + s, Kind = "boost", Name = "Elixir of " + char.ToUpper(s[0]) + s.Substring(1), Level = 1, Shrooms = 2, Boost = s };
				b.Percent[s] = 20;
				list.Add(b);
			}
			return list;
		}

		static int SaleGold(ItemDef d)
		{
			return d.Gold / 2 + d.Shrooms * GoldPerShroom / 4;
		}

		static Dictionary<string, object> DefTable(ItemDef d)
		{
			Dictionary<string, object> t = D("item_id", d.Key, "kind", d.Kind, "level", d.Level, "cost", new[] { d.Gold, d.Shrooms },
				"sale_cost", new[] { SaleGold(d), 0 }, "name", d.Name, "race", 0, "skills", d.Skills);
			if (d.Kind == "boost")
			{
				t["skills_percent"] = d.Percent;
				t["boost_type"] = d.Boost;
				t["buy_and_use"] = true;
			}
			return t;
		}

		// The hero's things as "user_items" lists them; "is_new" shows once to their owner.
		List<object> ItemsTable(User u, bool own = true)
		{
			List<object> list = new List<object>();
			foreach (Thing t in u.Items)
			{
				Dictionary<string, object> d = DefTable(t.Def);
				d["id"] = t.Id;
				d["holder"] = t.Holder;
				d["slot"] = t.Slot;
				d["is_new"] = t.IsNew;
				t.IsNew = t.IsNew && !own;
				list.Add(d);
			}
			return list;
		}

		Thing Give(User u, ItemDef def, string holder, int slot)
		{
			Thing t = new Thing { Id = nextThingId++, Def = def, Holder = holder, Slot = slot };
			u.Items.Add(t);
			return t;
		}

		// A skill with what the hero wears and the boosts working on him.
		int Stat(User u, string skill)
		{
			int v = u.Skills[skill];
			int percent = 0;
			foreach (Thing t in u.Items)
			{
				int n;
				if (t.Holder == "equip_holders" && t.Def.Skills.TryGetValue(skill, out n))
				{
					v += n;
				}
				if (t.Holder == "skills" && t.Def.Percent.TryGetValue(skill, out n))
				{
					percent += n;
				}
			}
			return v + v * percent / 100;
		}

		// --- the merchant ---

		// The merchant's shelves for the hero: up to ten things of each category near his level.
		void FillShop(User u)
		{
			u.Shop.Clear();
			string[][] categories = { new[] { "weapon" }, new[] { "helmet", "armor", "shield" }, new[] { "amulet", "ring", "potions" }, new[] { "boost" } };
			foreach (string[] cat in categories)
			{
				List<ItemDef> fit = Catalogue.Where(d => cat.Contains(d.Kind) && d.Level <= u.Level + 3).OrderBy(d => d.Kind == "potions" ? 0 : 1 + rnd.Next(100)).ToList();
				u.Shop.AddRange(fit.Take(10));
			}
		}

		Dictionary<string, object> Merchant(User u)
		{
			if (u.Shop.Count == 0)
			{
				FillShop(u);
			}
			return Vars("merchant", D("items", u.Shop.Select(DefTable).ToList()));
		}

		object ShopItems(Req r)
		{
			return Merchant(r.U);
		}

		// New goods on the shelves, for shrooms.
		object ShopRegenerate(Req r)
		{
			if (!Spend(r.U, 0, ShopNewItemsPrice))
			{
				return Error(InActivity);
			}
			FillShop(r.U);
			Dictionary<string, object> answer = Merchant(r.U);
			answer["current_user"] = CurrentUser(r.U);
			return answer;
		}

		// Where a thing may lie: 0, or the error code that refuses it.
		static int Allowed(User u, Thing t)
		{
			int kind = Array.IndexOf(Kinds, t.Def.Kind);
			bool worn = kind >= 1 && kind <= 6;
			switch (t.Holder)
			{
			case "equip_holders":
				return worn && t.Def.Level <= u.Level ? 0 : CantUse;
			case "bag_holders":
				return worn ? 0 : CantUse;
			case "magic_holders":
				return worn ? CantUse : 0;
			case "skills":
				return t.Def.Kind == "boost" ? 0 : CantUse;
			default:
				return CantUse;
			}
		}

		// Gives every thing a free place: the moved ones first where they were put, then the others where
		// they were (a worn thing pushed out of its slot goes to the bag). 0, or the error code.
		int Arrange(User u)
		{
			HashSet<string> taken = new HashSet<string>();
			foreach (Thing t in u.Items.OrderBy(x => x.Moved ? 0 : 1).ToList())
			{
				t.Moved = false;
				if (t.Holder == "equip_holders")
				{
					t.Slot = Array.IndexOf(Kinds, t.Def.Kind) - 1;
					if (taken.Contains(t.Holder + t.Slot))
					{
						t.Holder = "bag_holders";
						t.Slot = -1;
					}
				}
				int error = Allowed(u, t);
				if (error != 0)
				{
					return error;
				}
				if (t.Holder == "skills")
				{
					continue;
				}
				int capacity = t.Holder == "equip_holders" ? 6 : t.Holder == "bag_holders" ? u.BagSize : u.MagicSize;
				if (t.Slot < 0 || t.Slot >= capacity || taken.Contains(t.Holder + t.Slot))
				{
					t.Slot = Enumerable.Range(0, capacity).Where(i => !taken.Contains(t.Holder + i)).DefaultIfEmpty(-1).First();
					if (t.Slot < 0)
					{
						return t.Holder == "bag_holders" ? BagFull : MagicFull;
					}
				}
				taken.Add(t.Holder + t.Slot);
			}
			return 0;
		}

		// Buys the merchant's offers (id 0) and moves owned things (their id) to the holder and slot given;
		// with use, potions and boosts are used at once. All or nothing.
		object Trade(Req r, bool use)
		{
			User u = r.U;
			List<Dictionary<string, string>> entries = new List<Dictionary<string, string>>();
			try
			{
				foreach (JsonElement e in JsonDocument.Parse(r.S("items")).RootElement.EnumerateArray())
				{
					entries.Add(e.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.ToString()));
				}
			}
			catch (Exception)
			{
				return Error(CantUse);
			}
			Dictionary<Thing, KeyValuePair<string, int>> before = u.Items.ToDictionary(t => t, t => new KeyValuePair<string, int>(t.Holder, t.Slot));
			List<Thing> bought = new List<Thing>(), used = new List<Thing>();
			int gold = 0, shrooms = 0;
			int error = 0;
			foreach (Dictionary<string, string> e in entries)
			{
				string id = e.ContainsKey("id") ? e["id"] : "0";
				Thing t;
				if (id == "0")
				{
					ItemDef def = u.Shop.FirstOrDefault(d => e.ContainsKey("item_id") && d.Key == e["item_id"]);
					if (def == null)
					{
						error = CantUse;
						break;
					}
					gold += def.Gold;
					shrooms += def.Shrooms;
					t = new Thing { Id = nextThingId++, Def = def, IsNew = true };
					bought.Add(t);
					u.Items.Add(t);
				}
				else
				{
					t = u.Items.FirstOrDefault(x => x.Id.ToString() == id);
					if (t == null)
					{
						error = CantUse;
						break;
					}
				}
				int slot;
				t.Holder = e.ContainsKey("holder") ? e["holder"] : "bag_holders";
				t.Slot = e.ContainsKey("slot") && int.TryParse(e["slot"], out slot) ? slot : -1;
				t.Moved = true;
				if (use && (t.Def.Kind == "potions" || t.Def.Kind == "boost"))
				{
					used.Add(t);
					t.Holder = "skills";
				}
			}
			if (error == 0 && (u.Gold < gold || u.Shrooms + u.Dug < shrooms))
			{
				error = InActivity;
			}
			foreach (Thing t in used)
			{
				if (error == 0)
				{
					error = Use(u, t);
				}
			}
			if (error == 0)
			{
				error = Arrange(u);
			}
			if (error != 0)
			{
				u.Items.RemoveAll(t => bought.Contains(t));
				u.Items.RemoveAll(t => !before.ContainsKey(t));
				foreach (KeyValuePair<Thing, KeyValuePair<string, int>> p in before)
				{
					p.Key.Holder = p.Value.Key;
					p.Key.Slot = p.Value.Value;
					p.Key.Moved = false;
					if (!u.Items.Contains(p.Key))
					{
						u.Items.Add(p.Key);
					}
				}
				return Error(error);
			}
			Spend(u, gold, shrooms);
			u.Shop.RemoveAll(d => bought.Any(t => t.Def == d) && d.Kind != "potions" && d.Kind != "boost");
			return Own(u, true);
		}

		object ShopBuy(Req r)
		{
			return Trade(r, false);
		}

		object ShopBuyAndUse(Req r)
		{
			return Trade(r, true);
		}

		// A potion heals and is gone; a boost starts working for an hour (one of each skill at a time).
		int Use(User u, Thing t)
		{
			if (t.Def.Kind == "potions")
			{
				int heal;
				t.Def.Skills.TryGetValue("health", out heal);
				u.Life = Math.Min(MaxLife(u), u.Life + heal);
				u.Items.Remove(t);
				return 0;
			}
			if (t.Def.Kind != "boost" || u.Items.Any(x => x != t && x.Holder == "skills" && x.Def.Boost == t.Def.Boost))
			{
				return CantUse;
			}
			t.Holder = "skills";
			t.Slot = u.Items.Count(x => x.Holder == "skills" && x != t);
			t.Until = Now.AddSeconds(BoostSeconds);
			return 0;
		}

		List<Thing> ByIds(User u, string ids)
		{
			List<Thing> list = new List<Thing>();
			foreach (string id in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Thing t = u.Items.FirstOrDefault(x => x.Id.ToString() == id.Trim());
				if (t == null)
				{
					return null;
				}
				list.Add(t);
			}
			return list;
		}

		object ShopUse(Req r)
		{
			List<Thing> list = ByIds(r.U, r.S("ids"));
			if (list == null || list.Count == 0)
			{
				return Error(CantUse);
			}
			foreach (Thing t in list)
			{
				int error = Use(r.U, t);
				if (error != 0)
				{
					return Error(error);
				}
			}
			return Own(r.U, true);
		}

		// Sold things bring their sale price in gold.
		object ShopSale(Req r)
		{
			List<Thing> list = ByIds(r.U, r.S("ids"));
			if (list == null || list.Count == 0 || list.Any(t => t.Holder == "skills"))
			{
				return Error(CantUse);
			}
			foreach (Thing t in list)
			{
				r.U.Gold += SaleGold(t.Def);
				r.U.Items.Remove(t);
			}
			r.U.Life = Math.Min(r.U.Life, MaxLife(r.U));
			return Own(r.U, true);
		}

		// Worn things go back to the bag.
		object ShopTakeOff(Req r)
		{
			List<Thing> list = ByIds(r.U, r.S("ids"));
			if (list == null || list.Count == 0 || list.Any(t => t.Holder != "equip_holders"))
			{
				return Error(CantUse);
			}
			foreach (Thing t in list)
			{
				t.Holder = "bag_holders";
				t.Slot = -1;
				t.Moved = true;
			}
			int error = Arrange(r.U);
			if (error != 0)
			{
				foreach (Thing t in list)
				{
					t.Holder = "equip_holders";
				}
				Arrange(r.U);
				return Error(error);
			}
			r.U.Life = Math.Min(r.U.Life, MaxLife(r.U));
			return Own(r.U, true);
		}

		// --- the shrooms dealer ---

		object DealerBuyGold(Req r)
		{
			int shrooms = r.I("shrooms");
			if (shrooms <= 0 || !Spend(r.U, 0, shrooms))
			{
				return Error(InActivity);
			}
			r.U.Gold += shrooms * GoldPerShroom;
			return Own(r.U, false);
		}

		// Shrooms for money: this stand-in holds no payment service, so nothing is paid and nothing added.
		object DealerBuyShrooms(Req r)
		{
			return Own(r.U, false);
		}

		// A store purchase comes signed by the store; the stand-in holds no store key to check the signature
		// with, so the purchase is not credited.
		object DealerMarket(Req r)
		{
			return Vars("market_result", D("result", false, "money3", 0));
		}

		object DealerMgatesUrl(Req r)
		{
			return Vars("url", r.Base + "dealer/mgates/?id=" + r.U.Id);
		}

		object DealerMgatesPage(Req r)
		{
			return "No payment service is run by this stand-in server: no shrooms can be bought here.";
		}

		// --- the slot machine ---

		// Three reels of eight pictures (1 slot_artifact, 2 slot_shroom, 3 slot_coin, 4 slot_clover,
		// 5 slot_horseshoe, 6 slot_eye, 7 slot_minion, 8 slot_shovel). The win table's rows comb_0..comb_9 pay
		// 100 50 25 20 15 10 5 3 2 1 times the bet: three of a picture (comb_0..comb_7; three artifacts also
		// win the jackpot), two artifacts (comb_8), one artifact (comb_9).
		static readonly int[] Coefficients = { 100, 50, 25, 20, 15, 10, 5, 3, 2, 1 };
		const int MinBetGold = 1, MinBetShrooms = 1;
		int jackpotGold = 1000, jackpotShrooms = 20;

		object SlotIndex(Req r)
		{
			return Vars("slot_machine", D("min_bet_money1", MinBetGold, "min_bet_money2", MinBetShrooms, "jackpot", jackpotGold,
				"jackpot_money2", jackpotShrooms, "coefficients", Coefficients));
		}

		// A spin: the bet (gold money1 or shrooms money2) is taken, the reels drawn; the win is kept until
		// gambling/slot_machine_finish/ credits it.
		object SlotStart(Req r)
		{
			User u = r.U;
			bool gold = r.I("money1") > 0;
			int bet = gold ? r.I("money1") : r.I("money2");
			if (bet < (gold ? MinBetGold : MinBetShrooms) || !Spend(u, gold ? bet : 0, gold ? 0 : bet))
			{
				return Error(InActivity);
			}
			Credit(u);
			int[] reels = { 1 + rnd.Next(8), 1 + rnd.Next(8), 1 + rnd.Next(8) };
			int artifacts = reels.Count(x => x == 1);
			int row = reels[0] == reels[1] && reels[1] == reels[2] ? reels[0] - 1 : artifacts == 2 ? 8 : artifacts == 1 ? 9 : -1;
			int win = row < 0 ? 0 : bet * Coefficients[row];
			if (gold)
			{
				jackpotGold += bet / 10;
			}
			else
			{
				jackpotShrooms += Math.Max(1, bet / 10);
			}
			if (row == 0)
			{
				win += gold ? jackpotGold : jackpotShrooms;
				foreach (User o in users.Values.Where(x => x != u && !x.IsTemp))
				{
					Notify(o, gold ? 24 : 25, true, "username", u.Name, "winner_id", u.Id, "winning", win);
				}
				if (gold)
				{
					jackpotGold = 1000;
				}
				else
				{
					jackpotShrooms = 20;
				}
			}
			u.SlotWin = win;
			u.SlotCurrency = gold ? "money1" : "money2";
			return D("current_user", CurrentUser(u), "vars", D("slot_machine_result", D("images", reels, "combination", row < 0 ? string.Empty : "comb_" + row,
				"win", win, "bet", bet, "jackpot", jackpotGold)));
		}

		void Credit(User u)
		{
			if (u.SlotCurrency == "money1")
			{
				u.Gold += u.SlotWin;
			}
			else
			{
				u.Shrooms += u.SlotWin;
			}
			u.SlotWin = 0;
		}

		object SlotFinish(Req r)
		{
			Credit(r.U);
			return Own(r.U, false);
		}

		// --- the bartender: an ale fills the hero's energy ---

		object Bartender(Req r)
		{
			return Vars("bartender", D("id", AleId, "money1", 0, "money2", AlePrice, "energy", MaxEnergy));
		}

		object TavernBuy(Req r)
		{
			if (r.I("id") != AleId)
			{
				return Error(CantUse);
			}
			if (Running(r.U, "quest") || !Spend(r.U, 0, AlePrice))
			{
				return Error(InActivity);
			}
			r.U.Energy = MaxEnergy;
			return Applied(r.U);
		}
	}
}
