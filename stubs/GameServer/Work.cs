// Stand-in for the game's server: what time does to a hero (regeneration, income, timers running out),
// the mansion's buildings, guard duty, the shrooms cave, the stranger's quests and arena fights.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	// A building's levels: its table's columns (per level) and what the next level costs (gold, shrooms).
	sealed class Building
	{
		public string Name;
		public int Max;
		public string[] Cols;
		public Func<int, int[]> Values, Cost;
	}

	sealed class Quest
	{
		public int Id, Duration, Energy, Location, Skip, Gold, Shrooms, Exp, Level;
		public string Name, Description, Place, Foe;
	}

	public sealed partial class GameServer
	{
		static readonly string[] TimerNames = { "shrooms_cave", "fight", "guard", "slot_machine", "quest" };
		const int GuardRewardPerHour = 15, GuardResumePrice = 3, GuardMaxHours = 8, CaveSeconds = 600, CaveMinLevel = 7, CaveChance = 70;
		const int FightSeconds = 300, FightTimerPrice = 1, SearchPrice = 10, SkinPrice = 6, GoldenMineLevel = 5;

		static readonly Building[] BuildingList =
		{
			new Building { Name = "tower", Max = 5, Cols = new[] { "slots_item", "slot_potions" }, Values = l => new[] { 5 + 2 * l, 5 + l }, Cost = l => new[] { 600 * (l + 1), 0 } },
			new Building { Name = "road", Max = 5, Cols = new[] { "additional_gold_percent", "chance_to_disable_opponent_wall_percent" }, Values = l => new[] { 5 * l, 4 * l }, Cost = l => new[] { 400 * (l + 1), 0 } },
			new Building { Name = "gold_treasury", Max = 2, Cols = new[] { "duration", "saves_money1_percent", "saves_money1" }, Values = l => new[] { 24 * l, l == 0 ? 0 : 5 + 10 * l, 200 * l }, Cost = l => new[] { 0, l == 0 ? 3 : 6 } },
			new Building { Name = "golden_mine", Max = 5, Cols = new[] { "money_per_hour" }, Values = l => new[] { 10 * l }, Cost = l => new[] { 500 * (l + 1), 0 } },
			new Building { Name = "landscape", Max = 5, Cols = new[] { "chance_to_disable_road", "chance_to_avoid_battle" }, Values = l => new[] { 4 * l, 3 * l }, Cost = l => new[] { 400 * (l + 1), 0 } },
			new Building { Name = "shrooms_treasury", Max = 2, Cols = new[] { "duration", "saves_money2", "saves_money2_percent", "saves_money4", "saves_money4_percent" }, Values = l => new[] { 24 * l, 5 * l, 10 * l, 5 * l, 10 * l }, Cost = l => new[] { 0, l == 0 ? 2 : 5 } },
			new Building { Name = "stable", Max = 5, Cols = new[] { "quest_acceleration_percent" }, Values = l => new[] { 5 * l }, Cost = l => new[] { 350 * (l + 1), 0 } },
			new Building { Name = "wall", Max = 5, Cols = new[] { "defence", "defence_percent" }, Values = l => new[] { 2 * l, 2 * l }, Cost = l => new[] { 450 * (l + 1), 0 } },
			new Building { Name = "cage", Max = 5, Cols = new[] { "cost", "pets" }, Values = l => new[] { 300 * (l + 1), 5 + 5 * l }, Cost = l => new[] { 300 * (l + 1), 0 } },
		};
		static readonly string[] BuildingNames = BuildingList.Select(b => b.Name).ToArray();

		readonly Dictionary<int, Dictionary<string, object>> fightLogs = new Dictionary<int, Dictionary<string, object>>();
		int nextLogId = 1, nextQuestId = 1;

		bool Running(User u, string timer)
		{
			Timer t;
			return u.Timers.TryGetValue(timer, out t) && t.End > Now;
		}

		// Guard duty, digging and a quest exclude one another.
		bool Busy(User u)
		{
			return Running(u, "guard") || Running(u, "quest") || Running(u, "shrooms_cave");
		}

		void StartTimer(User u, string timer, int seconds)
		{
			u.Timers[timer] = new Timer { End = Now.AddSeconds(seconds), Length = seconds };
		}

		// Brings the hero up to now: health and energy come back, the golden mine pays, treasuries and
		// boosts run out, and a finished guard, dig or quest gives its result.
		void Tick(User u)
		{
			int minutes = (int)((Now - u.Regen).TotalMinutes);
			if (minutes > 0)
			{
				u.Life = Math.Min(MaxLife(u), u.Life + minutes * Math.Max(1, MaxLife(u) / 50));
				u.Regen = u.Regen.AddMinutes(minutes);
			}
			int energy = (int)((Now - u.EnergyAt).TotalMinutes) / 3;
			if (energy > 0)
			{
				u.Energy = Math.Min(MaxEnergy, u.Energy + energy);
				u.EnergyAt = u.EnergyAt.AddMinutes(3 * energy);
			}
			int hours = (int)((Now - u.Income).TotalHours);
			if (hours > 0)
			{
				u.Gold += hours * Effect(u, "golden_mine", "money_per_hour");
				u.Income = u.Income.AddHours(hours);
			}
			foreach (KeyValuePair<string, DateTime> e in u.Expires.ToList())
			{
				if (e.Value <= Now && u.Buildings[e.Key] > 0)
				{
					u.Buildings[e.Key] = 0;
					u.Expires.Remove(e.Key);
					Notify(u, 23, true, "userbuilding", e.Key);
				}
			}
			foreach (Thing t in u.Items.Where(x => x.Holder == "skills" && x.Until <= Now).ToList())
			{
				u.Items.Remove(t);
				Notify(u, 30, true, "key", t.Def.Key);
			}
			foreach (KeyValuePair<string, Timer> t in u.Timers.ToList())
			{
				if (t.Value.End > Now)
				{
					continue;
				}
				u.Timers.Remove(t.Key);
				if (t.Key == "guard")
				{
					EndGuard(u, u.GuardHours);
				}
				else if (t.Key == "shrooms_cave")
				{
					EndCave(u);
				}
				else if (t.Key == "quest" && u.Quest != null)
				{
					EndQuest(u);
				}
			}
		}

		// --- the mansion ---

		Building FindBuilding(string name)
		{
			return BuildingList.FirstOrDefault(b => b.Name == name);
		}

		int Effect(User u, string building, string col)
		{
			Building b = FindBuilding(building);
			return b.Values(u.Buildings[building])[Array.IndexOf(b.Cols, col)];
		}

		// A building's level table as BuildingLevelTable reads it: a line of column keys, then one line per
		// level; the cost on a level's line is the price of the next level ("-" on the last).
		static string TableText(Building b)
		{
			List<string> lines = new List<string> { "level;" + string.Join(";", b.Cols) + ";money1;money2" };
			for (int l = 0; l <= b.Max; l++)
			{
				int[] cost = b.Cost(l);
				lines.Add(l + ";" + string.Join(";", b.Values(l)) + ";" + (l < b.Max ? cost[0] + ";" + cost[1] : "-;-"));
			}
			return string.Join("\n", lines);
		}

		// The tables of the buildings BuildingLevelTable reads (the treasury holds its two parts); a building the hero's
		// level does not allow yet comes as its {min_level} instead (the golden mine).
		static Dictionary<string, object> BuildingTables(User u)
		{
			Dictionary<string, object> t = new Dictionary<string, object>();
			foreach (Building b in BuildingList.Where(x => !x.Name.EndsWith("_treasury")))
			{
				t[b.Name] = b.Name == "golden_mine" && u.Level < GoldenMineLevel ? D("min_level", GoldenMineLevel) : TableText(b);
			}
			t["treasury"] = D("gold_treasury", TableText(BuildingList[2]), "shrooms_treasury", TableText(BuildingList[5]));
			return t;
		}

		static Dictionary<string, object> TowerTable()
		{
			Building tower = BuildingList[0];
			return D("primary", Enumerable.Range(0, tower.Max + 1).Select(l => tower.Values(l)[0]).ToArray(),
				"secondary", Enumerable.Range(0, tower.Max + 1).Select(l => tower.Values(l)[1]).ToArray());
		}

		// The player's (or another player's: id) buildings with their levels, and the level tables.
		object MansionIndex(Req r)
		{
			User u = r.U;
			User other;
			if (r.S("id") != string.Empty && users.TryGetValue(r.I("id"), out other))
			{
				u = other;
			}
			return D("mansion", D("user_id", u.Id, "levels", new Dictionary<string, int>(u.Buildings), "buildings", BuildingTables(u)));
		}

		// The next level of a building, at the price on its present level's line.
		object MansionBuy(Req r)
		{
			User u = r.U;
			Building b = FindBuilding(r.S("building"));
			if (b == null)
			{
				return Error(CantUse);
			}
			int level = u.Buildings[b.Name];
			int[] cost = b.Cost(level);
			if (level >= b.Max || (b.Name == "golden_mine" && u.Level < GoldenMineLevel) || !Spend(u, cost[0], cost[1]))
			{
				return Error(InActivity);
			}
			u.Buildings[b.Name] = level + 1;
			if (b.Name.EndsWith("_treasury"))
			{
				u.Expires[b.Name] = Now.AddHours(b.Values(level + 1)[0]);
			}
			if (b.Name == "tower")
			{
				u.BagSize = b.Values(level + 1)[0];
				u.MagicSize = b.Values(level + 1)[1];
			}
			if (b.Name == "golden_mine" && level == 0)
			{
				u.Income = Now;
			}
			Notify(u, 19, false, "userbuilding", b.Name, "level", level + 1);
			return D("current_user", CurrentUser(u), "userbuilding", D("userbuilding", b.Name, "level", level + 1));
		}

		// --- the stand-in's own levers for trying the timed jobs by hand (the game never sends these):
		// stand-in/advance/ seconds=N moves the clock, stand-in/level/ mail=M level=L sets a hero's level ---

		object StandInAdvance(Req r)
		{
			offset += TimeSpan.FromSeconds(r.I("seconds"));
			return D("time", UnixNow);
		}

		object StandInLevel(Req r)
		{
			return SetLevel(r.S("mail"), r.I("level")) ? D("level", r.I("level")) : Error(NoUser);
		}

		// The hero of that mail reaches that level (the digging in the cave wants level 7).
		public bool SetLevel(string mail, int level)
		{
			lock (sync)
			{
				User u = users.Values.FirstOrDefault(x => x.Mail == mail && mail != string.Empty);
				if (u == null)
				{
					return false;
				}
				u.Level = Math.Max(1, level);
				u.Exp = 0;
				return true;
			}
		}

		// --- guard duty: up to eight hours a day, more for shrooms (guard/resume/) ---

		object GuardStart(Req r)
		{
			User u = r.U;
			int hours = Math.Max(1, Math.Min(GuardMaxHours, r.I("hours")));
			if (Busy(u))
			{
				return Error(InActivity);
			}
			if (u.GuardDay != Now.Date)
			{
				u.GuardDay = Now.Date;
				u.GuardUsed = 0;
			}
			if (u.GuardUsed + hours > GuardMaxHours)
			{
				return Error(GuardTime, "guard_max_time", GuardMaxHours, "time_left", GuardMaxHours - u.GuardUsed);
			}
			u.GuardUsed += hours;
			u.GuardHours = hours;
			StartTimer(u, "guard", hours * 3600);
			return Own(u, false);
		}

		object GuardResume(Req r)
		{
			User u = r.U;
			int hours = Math.Max(1, Math.Min(GuardMaxHours, r.I("hours")));
			if (Busy(u) || !Spend(u, 0, GuardResumePrice))
			{
				return Error(InActivity);
			}
			u.GuardHours = hours;
			StartTimer(u, "guard", hours * 3600);
			return Own(u, false);
		}

		// Stops the guard duty with no reward (as the game's cancel question says); the hours not served are
		// given back to the day.
		object GuardSkip(Req r)
		{
			User u = r.U;
			Timer t;
			if (u.Timers.TryGetValue("guard", out t))
			{
				u.Timers.Remove("guard");
				int served = (int)(Now - t.End.AddSeconds(-t.Length)).TotalHours;
				u.GuardUsed = Math.Max(0, u.GuardUsed - (u.GuardHours - served));
			}
			return Own(u, false);
		}

		void EndGuard(User u, int hours)
		{
			if (hours <= 0)
			{
				return;
			}
			int gold = hours * GuardRewardPerHour;
			u.Gold += gold;
			AddExp(u, hours * 3);
			Notify(u, 9, true, "money1", gold, "experience", hours * 3, "time", hours);
		}

		// --- the shrooms cave ---

		object CaveStart(Req r)
		{
			User u = r.U;
			if (u.Level < CaveMinLevel)
			{
				return Error(CaveLevel);
			}
			if (Busy(u))
			{
				return Error(InActivity);
			}
			StartTimer(u, "shrooms_cave", CaveSeconds);
			return Own(u, false);
		}

		object CaveCancel(Req r)
		{
			r.U.Timers.Remove("shrooms_cave");
			return Own(r.U, false);
		}

		void EndCave(User u)
		{
			if (rnd.Next(100) < CaveChance)
			{
				int found = 1 + rnd.Next(3);
				u.Dug += found;
				Notify(u, 5, true, "money3", found, "value", found);
			}
			else
			{
				Notify(u, 6, true);
			}
		}

		// --- the suspicious stranger's quests ---

		static readonly string[] Places = { "Merchant's Road", "Dark Forest", "Old Mill", "Black Swamp", "Forgotten Crypt", "Mountain Pass", "Ruined Tower", "Harbour" };
		static readonly string[] Foes = { "Highwayman", "Grey Wolf", "Miller's Ghost", "Swamp Troll", "Skeleton King", "Ogre", "Dark Mage", "Pirate Captain" };

		Quest MakeQuest(User u)
		{
			int loc = 1 + rnd.Next(Places.Length);
			int minutes = 1 + rnd.Next(5);
			Quest q = new Quest { Id = nextQuestId++, Location = loc, Place = Places[loc - 1], Foe = Foes[loc - 1], Duration = minutes * 60, Energy = minutes };
			q.Level = Math.Max(1, u.Level + rnd.Next(3) - 1);
			q.Gold = 20 * q.Level + 10 * minutes;
			q.Exp = 5 * minutes + q.Level;
			q.Shrooms = rnd.Next(5) == 0 ? 1 : 0;
			q.Skip = 1 + minutes / 2;
			q.Name = q.Foe + " of the " + q.Place;
			q.Description = "The stranger pays " + q.Gold + " gold to whoever rids the " + q.Place + " of the " + q.Foe + ".";
			return q;
		}

		static Dictionary<string, object> QuestTable(Quest q)
		{
			return D("id", q.Id, "quest_name", q.Name, "quest_description", q.Description, "quest_duration", q.Duration, "energy_cost", q.Energy,
				"quest_location", q.Place, "location", q.Location, "skip_price", q.Skip, "award_gold", q.Gold, "award_shrooms", q.Shrooms,
				"award_experience", q.Exp, "level", q.Level);
		}

		object QuestList(Req r)
		{
			while (r.U.Quests.Count < 5)
			{
				r.U.Quests.Add(MakeQuest(r.U));
			}
			return Vars("quests", r.U.Quests.Select(q => (object)QuestTable(q)).ToList());
		}

		// Starts a quest of the list: energy is paid, the quest timer runs (shorter with the stable).
		object QuestStart(Req r)
		{
			User u = r.U;
			Quest q = u.Quests.FirstOrDefault(x => x.Id == r.I("id"));
			if (q == null)
			{
				return Error(CantUse);
			}
			if (Busy(u))
			{
				return Error(InActivity);
			}
			if (u.Energy < q.Energy)
			{
				return Error(NoEnergy);
			}
			if (u.Life < MaxLife(u) / 5)
			{
				return Error(QuestNoHealth);
			}
			u.Energy -= q.Energy;
			u.Quests.Remove(q);
			u.Quest = q;
			StartTimer(u, "quest", Math.Max(10, q.Duration * (100 - Effect(u, "stable", "quest_acceleration_percent")) / 100));
			return Own(u, false);
		}

		object QuestCurrent(Req r)
		{
			if (r.U.Quest == null || !Running(r.U, "quest"))
			{
				return Vars("current_quest", D());
			}
			Dictionary<string, object> q = QuestTable(r.U.Quest);
			q["time_left"] = (int)Math.Ceiling((r.U.Timers["quest"].End - Now).TotalSeconds);
			return Vars("current_quest", q);
		}

		// Ends the quest at once for its skip price in shrooms.
		object QuestSkip(Req r)
		{
			User u = r.U;
			if (u.Quest == null || !Running(u, "quest") || !Spend(u, 0, u.Quest.Skip))
			{
				return Error(InActivity);
			}
			u.Timers.Remove("quest");
			EndQuest(u);
			return Own(u, false);
		}

		object QuestCancel(Req r)
		{
			r.U.Timers.Remove("quest");
			r.U.Quest = null;
			return Own(r.U, false);
		}

		// The quest's fight with its foe; a win brings the reward. The result is a QUEST_SUCCESS / QUEST_FAIL
		// notice with the fight's log number.
		void EndQuest(User u)
		{
			Quest q = u.Quest;
			u.Quest = null;
			User foe = Monster(q.Foe, 4, q.Level, 2 + q.Level);
			bool won;
			Dictionary<string, object> log = Fight(u, foe, q.Location, out won);
			int gold = won ? q.Gold : 0, shrooms = won ? q.Shrooms : 0, exp = won ? q.Exp : q.Exp / 4;
			u.Gold += gold;
			u.Shrooms += shrooms;
			log["award_gold"] = gold;
			log["award_shrooms"] = shrooms;
			log["award_experience"] = exp;
			Notify(u, won ? 7 : 8, true, "fight_log_id", log["id"], "location", q.Location, "quest_name", q.Name, "name", q.Foe,
				"money1", gold, "money2", shrooms, "experience", exp);
			AddExp(u, exp);
		}

		// --- the arena ---

		// An opponent at random (near the hero's level), by id or by name, or a zombie (id "zombie"). "state":
		// "ok", or why he cannot be fought now ("weak_health", "attacked" within the hour), or "not_found".
		object FindOpponent(Req r)
		{
			User u = r.U;
			string type = r.S("type");
			if (type != "random" && !Spend(u, SearchPrice, 0))
			{
				return Error(InActivity);
			}
			User o = null;
			if (type == "id" && r.S("id") == "zombie")
			{
				o = Zombie(u);
			}
			else if (type == "id")
			{
				int id;
				if (!int.TryParse(r.S("id"), out id) || !users.TryGetValue(id, out o))
				{
					o = ByName(r.S("id"));
				}
			}
			else if (type == "name")
			{
				o = ByName(r.S("name"));
			}
			else
			{
				// The skill search's strength: "weak" / "strong" = a hero weaker / stronger in his five skills together,
				// "even" = the one nearest in them; without it, one near the hero's level.
				string strength = r.S("strength");
				int mine = Strength(u);
				IEnumerable<User> near = users.Values.Where(x => x != u && !x.IsTemp && Math.Abs(x.Level - u.Level) <= 5
					&& (strength != "weak" || Strength(x) < mine) && (strength != "strong" || Strength(x) > mine));
				o = strength == "even" ? near.OrderBy(x => Math.Abs(Strength(x) - mine)).FirstOrDefault()
					: near.OrderBy(x => Math.Abs(x.Level - u.Level) + rnd.Next(3)).FirstOrDefault();
			}
			if (o == null || o == u || o.IsTemp)
			{
				return Vars("current_user", CurrentUser(u), "opponent", D("user", D()), "opponent_items", D(), "state", "not_found");
			}
			Tick(o);
			DateTime last;
			string state = o.Life < 10 ? "weak_health" : u.Fought.TryGetValue(o.Id, out last) && Now - last < TimeSpan.FromHours(1) ? "attacked" : "ok";
			Dictionary<string, object> table = UserTable(o, false);
			if (o.Id == 0)
			{
				table["id"] = "zombie";
			}
			return Vars("current_user", CurrentUser(u), "opponent", D("user", table), "opponent_items", D("user_items", ItemsTable(o, false)), "state", state);
		}

		int Strength(User u)
		{
			return SkillNames.Sum(s => Stat(u, s));
		}

		// A foe that is no player (id 0): a quest's foe, or a zombie.
		User Monster(string name, int race, int level, int skill)
		{
			User m = new User { Id = 0, Name = name, Race = race, Level = level, IsTemp = false, Regen = Now, EnergyAt = Now, Income = Now };
			foreach (string s in SkillNames)
			{
				m.Skills[s] = skill;
			}
			foreach (string b in BuildingNames)
			{
				m.Buildings[b] = 0;
			}
			m.Life = MaxLife(m);
			return m;
		}

		// A zombie of the hero's level (the arena's third tab): fought for a little gold, without the hour's wait.
		User Zombie(User u)
		{
			return Monster("Zombie", 4, u.Level, 1 + u.Level);
		}

		// A shroom ends the wait before the next fight.
		object EatShroom(Req r)
		{
			User u = r.U;
			if (Running(u, "fight"))
			{
				if (!Spend(u, 0, FightTimerPrice))
				{
					return Error(InActivity);
				}
				u.Timers.Remove("fight");
			}
			return Own(u, false);
		}

		// A fight with the hero of that id (or a zombie): refused while busy or waiting for the next fight, with
		// too little health, against a hero too weak or too strong, or fought within the hour; the landscape
		// may let the defender avoid it. The winner takes a share of the loser's gold (his treasury keeps some,
		// the attacker's road adds to it); the defender hears of it at his next look, the attacker of his victory.
		object Attack(Req r)
		{
			User u = r.U;
			User o;
			bool zombie = r.S("id") == "zombie";
			if (zombie)
			{
				o = Zombie(u);
			}
			else if (!users.TryGetValue(r.I("id"), out o) || o == u || o.IsTemp)
			{
				return Error(NoUser);
			}
			Tick(o);
			DateTime last;
			if (Busy(u) || Running(u, "fight"))
			{
				return Error(InActivity);
			}
			if (u.Life < 10)
			{
				return Error(NoHealth, "user_id", u.Id);
			}
			if (o.Life < 10)
			{
				return Error(NoHealth, "user_id", o.Id);
			}
			if (o.Level < u.Level - 5)
			{
				return Error(TooWeak);
			}
			if (o.Level > u.Level + 5)
			{
				return Error(TooStrong);
			}
			if (u.Fought.TryGetValue(o.Id, out last) && Now - last < TimeSpan.FromHours(1))
			{
				return Error(WaitHour);
			}
			StartTimer(u, "fight", FightSeconds);
			bool won;
			if (zombie)
			{
				Dictionary<string, object> zlog = Fight(u, o, 0, out won);
				((Dictionary<string, object>)zlog["opponent"])["id"] = "zombie";
				int zgold = won ? 5 * o.Level : 0, zexp = won ? 3 + o.Level : 1;
				u.Gold += zgold;
				zlog["award_gold"] = zgold;
				zlog["award_shrooms"] = 0;
				zlog["award_experience"] = zexp;
				Notify(u, won ? 16 : 17, false, "fight_log_id", zlog["id"], "name", o.Name, "money1", zgold, "experience", zexp);
				AddExp(u, zexp);
				return D("current_user", CurrentUser(u), "fight_log", zlog);
			}
			u.Fought[o.Id] = Now;
			if (rnd.Next(100) < Effect(o, "landscape", "chance_to_avoid_battle"))
			{
				Notify(o, 12, true, "name", u.Name, "user_name", u.Name);
				return Error(Avoided);
			}
			Dictionary<string, object> log = Fight(u, o, 0, out won);
			int loot = 0, exp = won ? 10 + 2 * o.Level : 2;
			if (won)
			{
				int kept = Math.Max(Effect(o, "gold_treasury", "saves_money1"), o.Gold * Effect(o, "gold_treasury", "saves_money1_percent") / 100);
				loot = Math.Min(Math.Max(0, o.Gold - kept), o.Gold / 10 + 5 * o.Level);
				o.Gold -= loot;
				u.WinTimes.Add(Now);
			}
			else
			{
				o.WinTimes.Add(Now);
			}
			int gain = loot * (100 + Effect(u, "road", "additional_gold_percent")) / 100;
			u.Gold += gain;
			log["award_gold"] = gain;
			log["award_shrooms"] = 0;
			log["award_experience"] = exp;
			Notify(u, won ? 1 : 2, won, "fight_log_id", log["id"], "name", o.Name, "opponent_id", o.Id, "money1", gain, "experience", exp);
			Notify(o, won ? 4 : 3, true, "fight_log_id", log["id"], "name", u.Name, "opponent_id", u.Id, "money1", 0, "loose_money", loot);
			AddExp(u, exp);
			return D("current_user", CurrentUser(u), "fight_log", log);
		}

		object GetFightLog(Req r)
		{
			Dictionary<string, object> log;
			if (!fightLogs.TryGetValue(r.I("id"), out log))
			{
				return Error(CantUse);
			}
			return D("fight_log", log);
		}

		// The fight of a (the attacker, "user") and b ("opponent") from their skills, things and walls:
		// they strike in turn, a blow dodged, blocked, struck, critical or knocking out, until one falls or
		// thirty blows are struck. Both heroes keep the health they end with. The log is kept by its number.
		Dictionary<string, object> Fight(User a, User b, int location, out bool aWon)
		{
			Dictionary<string, object> log = D("id", nextLogId++, "user", UserTable(a, false), "opponent", UserTable(b, false),
				"user_items", ItemsTable(a, false), "opponent_items", ItemsTable(b, false), "location", location);
			User[] side = { a, b };
			int[] hp = { Math.Max(1, a.Life), Math.Max(1, b.Life) };
			int[] defence = new int[2];
			for (int i = 0; i < 2; i++)
			{
				int d = Stat(side[i], "defence");
				defence[i] = side[i].Buildings.ContainsKey("wall") ? d + Effect(side[i], "wall", "defence") + d * Effect(side[i], "wall", "defence_percent") / 100 : d;
			}
			List<object> rounds = new List<object>();
			for (int n = 0; n < 30 && hp[0] > 0 && hp[1] > 0; n++)
			{
				int at = n % 2, df = 1 - at;
				string strike = "0", answer = "4";
				int damage = Math.Max(1, 3 * Stat(side[at], "attack") - defence[df]) + rnd.Next(side[at].Level + 2);
				if (rnd.Next(100) < Math.Min(40, 5 + 2 * Math.Max(0, Stat(side[df], "agility") - Stat(side[at], "agility"))))
				{
					answer = "3";
					damage = 0;
				}
				else if (rnd.Next(100) < Math.Min(35, 5 + defence[df]))
				{
					answer = "2";
					damage /= 3;
				}
				else if (rnd.Next(100) < Math.Min(40, 5 + 2 * Stat(side[at], "luck")))
				{
					strike = "1";
					damage *= 2;
				}
				hp[df] = Math.Max(0, hp[df] - damage);
				if (hp[df] == 0)
				{
					answer = "5";
				}
				string[] actions = new string[2];
				actions[at] = strike + "_0";
				actions[df] = answer + "_0";
				rounds.Add(D("user_action", actions[0], "opponent_action", actions[1], "user_damage", df == 0 ? damage : 0,
					"opponent_damage", df == 1 ? damage : 0, "user_health", hp[0], "opponent_health", hp[1]));
			}
			aWon = hp[1] == 0 || (hp[0] > 0 && hp[0] * MaxLife(b) >= hp[1] * MaxLife(a));
			a.Life = hp[0];
			b.Life = hp[1];
			log["rounds"] = rounds;
			log["winner"] = aWon ? "user" : "opponent";
			fightLogs[(int)log["id"]] = log;
			return log;
		}
	}
}
