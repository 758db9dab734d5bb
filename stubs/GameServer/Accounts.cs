// Stand-in for the game's server: accounts, sessions and the hero. A player is found by the session tag `hs`
// the server handed out, else by the device; a device's first visit makes a guest without a hero (is_temp),
// who creates the hero (player/change_skin/) and may register a mail and password (player/register/).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;

namespace GameServerStandIn
{
	sealed class User
	{
		public int Id;
		public string Mail = string.Empty, Password = string.Empty, Locale = "en", FbId = string.Empty, FbAsked = string.Empty, MailCode = string.Empty;
		public bool MailConfirmed, IsTemp = true, IsBot, InTutorial;
		public string Name = string.Empty, Gender = "m";
		public int Race = 1, Head = 1, Body = 1, Level = 1, Exp, Gold, Shrooms, Dug, Tokens, Life, Energy;
		public int BagSize = 5, MagicSize = 5, GuildId, GuardHours, GuardUsed, SlotWin;
		public string SlotCurrency = string.Empty;
		public DateTime Regen, EnergyAt, Income, Seen, GuardDay, MailSince;
		public Dictionary<string, int> Skills = new Dictionary<string, int> { { "attack", 1 }, { "defence", 1 }, { "agility", 1 }, { "health", 1 }, { "luck", 1 } };
		public Dictionary<string, int> Buildings = new Dictionary<string, int>();
		public Dictionary<string, DateTime> Expires = new Dictionary<string, DateTime>();
		public Dictionary<string, Timer> Timers = new Dictionary<string, Timer>();
		public List<Thing> Items = new List<Thing>();
		public List<ItemDef> Shop = new List<ItemDef>();
		public List<Quest> Quests = new List<Quest>();
		public Quest Quest;
		public List<Dictionary<string, object>> Log = new List<Dictionary<string, object>>(), Pending = new List<Dictionary<string, object>>();
		public HashSet<int> Friends = new HashSet<int>(), AskedBy = new HashSet<int>(), NewsRead = new HashSet<int>();
		public Dictionary<int, DateTime> Fought = new Dictionary<int, DateTime>();
		public List<DateTime> WinTimes = new List<DateTime>();
	}

	sealed class Timer
	{
		public DateTime End;
		public int Length;
	}

	public sealed partial class GameServer
	{
		static readonly string[] SkillNames = { "attack", "defence", "agility", "health", "luck" };
		static readonly string[] RaceNames = { string.Empty, "human", "orc", "elf" };

		// The skills each race starts with, and how many looks (bodies) it has.
		static readonly int[][] RaceSkills = { null, new[] { 3, 3, 3, 3, 3 }, new[] { 5, 3, 2, 4, 1 }, new[] { 2, 2, 5, 2, 4 } };
		const int MaxEnergy = 20, Bodies = 3, MailConfirmDays = 7;

		readonly Dictionary<int, User> users = new Dictionary<int, User>();
		readonly Dictionary<string, int> sessions = new Dictionary<string, int>();
		readonly Dictionary<string, string> sessionDevices = new Dictionary<string, string>();
		readonly Dictionary<string, int> devices = new Dictionary<string, int>();
		int nextUserId = 1;

		// The state a run starts with: a few heroes already living in the world (to meet in the arena, the
		// ratings and the online list), the news, the shop's catalogue.
		void Seed()
		{
			string[] names = { "Grimbold", "Sylwen", "Krag", "Mirela", "Torvin", "Zhala" };
			for (int i = 0; i < names.Length; i++)
			{
				User b = NewUser();
				b.IsBot = true;
				b.IsTemp = false;
				b.Name = names[i];
				b.Race = 1 + i % 3;
				b.Gender = i % 2 == 0 ? "m" : "f";
				b.Body = 1 + i % Bodies;
				b.Level = 1 + i * 2;
				for (int s = 0; s < 5; s++)
				{
					b.Skills[SkillNames[s]] = RaceSkills[b.Race][s] + b.Level;
				}
				b.Gold = 100 + 150 * i;
				foreach (string kind in new[] { "weapon", "armor", "helmet" })
				{
					ItemDef best = Catalogue.Where(d => d.Kind == kind && d.Level <= b.Level).OrderByDescending(d => d.Level).First();
					Give(b, best, "equip_holders", Array.IndexOf(Kinds, kind) - 1);
				}
				b.Life = MaxLife(b);
				b.Energy = MaxEnergy;
			}
			SeedNews();
		}

		User NewUser()
		{
			User u = new User();
			u.Id = nextUserId++;
			u.Regen = u.EnergyAt = u.Income = u.Seen = Now;
			foreach (string b in BuildingNames)
			{
				u.Buildings[b] = 0;
			}
			users[u.Id] = u;
			return u;
		}

		// The player of a request: by its session tag, else by its device.
		User FindUser(Req r)
		{
			int id;
			if (r.S("hs") != string.Empty && sessions.TryGetValue(r.S("hs"), out id) && users.ContainsKey(id))
			{
				return users[id];
			}
			if (r.S("device_ID") != string.Empty && devices.TryGetValue(r.S("device_ID"), out id) && users.ContainsKey(id))
			{
				return users[id];
			}
			return null;
		}

		// The device (and the tag it holds) now play as u, its tags of another player are dropped; returns u's tag.
		string Bind(Req r, User u)
		{
			string device = r.S("device_ID");
			if (device != string.Empty)
			{
				devices[device] = u.Id;
				foreach (string old in sessionDevices.Where(p => p.Value == device && sessions[p.Key] != u.Id).Select(p => p.Key).ToList())
				{
					sessions.Remove(old);
					sessionDevices.Remove(old);
				}
			}
			string hs = r.S("hs");
			if (hs == string.Empty)
			{
				hs = Guid.NewGuid().ToString("N");
			}
			sessions[hs] = u.Id;
			sessionDevices[hs] = device;
			return hs;
		}

		// --- the user table (PlayerData.ApplyUserTable) ---

		static int ExpMax(int level)
		{
			return 50 * level * (level + 1);
		}

		int MaxLife(User u)
		{
			return 50 + 10 * Stat(u, "health");
		}

		Dictionary<string, object> UserTable(User u, bool own)
		{
			Dictionary<string, object> t = D("id", u.Id, "name", u.Name, "login", u.Name, "is_temp", u.IsTemp, "level", u.Level,
				"experience", u.Exp, "experience_max", ExpMax(u.Level), "life", u.Life, "max_life", MaxLife(u), "energy", u.Energy,
				"max_energy", MaxEnergy, "money1", u.Gold, "money2", u.Shrooms, "money3", u.Dug, "money4", u.Tokens,
				"gender", u.Gender, "race", u.Race, "body", u.Body, "head", u.Head,
				"bag_size", u.BagSize, "magic_size", u.MagicSize, "guild_id", u.GuildId, "rating", u.WinTimes.Count,
				"buildings", new Dictionary<string, int>(u.Buildings), "tower", TowerTable());
			foreach (string s in SkillNames)
			{
				t[s] = u.Skills[s];
			}
			if (own)
			{
				t["in_tutorial"] = u.InTutorial;
				t["locale"] = u.Locale;
				t["request_num"] = 30;
				t["new_message_count"] = UnreadMessages(u);
				if (u.Mail != string.Empty)
				{
					t["mail"] = u.Mail;
					t["is_mail_confirmed"] = u.MailConfirmed;
				}
				foreach (string k in TimerNames)
				{
					Timer tm;
					bool on = u.Timers.TryGetValue(k, out tm) && tm.End > Now;
					t[k + "_timer"] = on ? (int)Math.Ceiling((tm.End - Now).TotalSeconds) : 0;
					t[k + "_timer_length"] = on ? tm.Length : 0;
				}
			}
			return t;
		}

		// Adds experience; each new level brings tokens, full health and a LEVEL_UP notice.
		void AddExp(User u, int exp)
		{
			u.Exp += exp;
			while (u.Exp >= ExpMax(u.Level))
			{
				u.Exp -= ExpMax(u.Level);
				u.Level++;
				u.Tokens += u.Level;
				u.Life = MaxLife(u);
				u.Energy = MaxEnergy;
				Notify(u, 13, true, "level", u.Level, "money4", u.Level);
			}
		}

		// Records an event in the player's log (info board); pending ones are shown at the next look.
		void Notify(User u, int kind, bool pending, params object[] fields)
		{
			Dictionary<string, object> e = D(fields);
			e["kind"] = kind;
			e["created_at"] = UnixNow;
			u.Log.Insert(0, e);
			if (u.Log.Count > 50)
			{
				u.Log.RemoveAt(50);
			}
			if (pending && !u.IsBot)
			{
				u.Pending.Add(e);
			}
		}

		bool Spend(User u, int gold, int shrooms)
		{
			if (u.Gold < gold || u.Shrooms + u.Dug < shrooms)
			{
				return false;
			}
			u.Gold -= gold;
			int fromBought = Math.Min(u.Shrooms, shrooms);
			u.Shrooms -= fromBought;
			u.Dug -= shrooms - fromBought;
			return true;
		}

		User ByName(string name)
		{
			return users.Values.FirstOrDefault(x => !x.IsTemp && string.Equals(x.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
		}

		static int NameError(string name)
		{
			if (name.Length < 3)
			{
				return TooShort;
			}
			if (name.Length > 15)
			{
				return TooLong;
			}
			return name.All(c => char.IsLetterOrDigit(c) || c == ' ') ? 0 : BadSymbols;
		}

		// --- start ---

		// The session: the player (a new guest for an unknown device), the tag, the races, the news and
		// events since the last visit; "link": the packs to download.
		object CheckResources(Req r)
		{
			User u = r.U ?? NewUser();
			r.U = u;
			string hs = Bind(r, u);
			Dictionary<string, object> init = D("current_user", CurrentUser(u), "hs", hs, "time", UnixNow, "races", Races(),
				"buildings", BuildingTables(u));
			Dictionary<string, object> news = UnreadNews(u);
			if (news != null)
			{
				init["news"] = news;
			}
			if (u.Pending.Count > 0)
			{
				init["init_events"] = WithEvents(u, D())["last_events"];
			}
			// A mail not confirmed yet: the time left to confirm it (MAIL_REQUIRED_CONFIRM, asked at each start).
			if (u.Mail != string.Empty && !u.MailConfirmed)
			{
				List<object> events = init.ContainsKey("init_events") ? (List<object>)init["init_events"] : new List<object>();
				events.Add(D("event", D("kind", 29, "time_left", Math.Max(0, (int)(u.MailSince.AddDays(MailConfirmDays) - Now).TotalSeconds))));
				init["init_events"] = events;
			}
			return Vars("init", init, "link", Links(r));
		}

		// Mail and password: the account with that mail (wrong password refused), or a new one for the
		// guest playing on this device (or a new player when the guest already has a mail).
		object Register(Req r)
		{
			string mail = r.S("mail").Trim();
			string pass = r.S("password");
			if (!Regex.IsMatch(mail, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
			{
				return Error(BadMail);
			}
			if (pass.Length == 0)
			{
				return Error(TooShort);
			}
			User u = users.Values.FirstOrDefault(x => string.Equals(x.Mail, mail, StringComparison.OrdinalIgnoreCase));
			if (u != null && u.Password != pass)
			{
				return Error(NoUser);
			}
			if (u == null)
			{
				u = r.U != null && r.U.Mail == string.Empty ? r.U : NewUser();
				u.Mail = mail;
				u.MailSince = Now;
				u.Password = pass;
			}
			if (r.S("locale") != string.Empty)
			{
				u.Locale = r.S("locale");
			}
			Bind(r, u);
			Tick(u);
			return Own(u, false);
		}

		object Blank(Req r)
		{
			return WithEvents(r.U, Own(r.U, false));
		}

		// The session's start (RequestStatePacket): the hero, his things and the prices (the client runs vars.prices first).
		object State(Req r)
		{
			Dictionary<string, object> answer = Own(r.U, true);
			((Dictionary<string, object>)answer["vars"])["prices"] = ((Dictionary<string, object>)((Dictionary<string, object>)Prices(r))["vars"])["prices"];
			return WithEvents(r.U, answer);
		}

		// Another player's hero and things (id), or the player's own.
		object Info(Req r)
		{
			User other;
			if (r.S("id") == string.Empty || !users.TryGetValue(r.I("id"), out other) || other == r.U)
			{
				return State(r);
			}
			Tick(other);
			return Vars("player", D("user", UserTable(other, false), "user_items", ItemsTable(other)));
		}

		object Prices(Req r)
		{
			Dictionary<string, object> money = D("money1", 0, "money2", 0);
			return Vars("prices", D(
				"cancel_fight_timer", D("price", D("money1", 0, "money2", FightTimerPrice)),
				"skip_quest_timer", D("price", D("money1", 0, "money2", 2)),
				"change_skin_price", D("price", D("money1", 0, "money2", SkinPrice)),
				"shop_new_items_price", D("price", D("money1", 0, "money2", ShopNewItemsPrice)),
				"guard_resume_price", D("price", D("money1", 0, "money2", GuardResumePrice)),
				"guard_reward_per_unit", GuardRewardPerHour,
				"rate_for_one_dollar", 10,
				"shrooms_cave_instances", D("1", D("duration", CaveSeconds, "min_level", CaveMinLevel, "chance", CaveChance, "max_shrooms", 3)),
				"money2_bonus_packs", D("5", 5, "10", 15, "20", 40),
				"money2_bonus_packs_first_pay", D("5", 5),
				"search_opponent_prices", D("random", money, "id", D("money1", SearchPrice, "money2", 0), "name", D("money1", SearchPrice, "money2", 0))));
		}

		static Dictionary<string, object> Races()
		{
			Dictionary<string, object> races = new Dictionary<string, object>();
			for (int i = 1; i < RaceNames.Length; i++)
			{
				Dictionary<string, object> race = D("race", i, "bodies", Bodies);
				for (int s = 0; s < 5; s++)
				{
					race[SkillNames[s]] = RaceSkills[i][s];
				}
				races[RaceNames[i]] = race;
			}
			return races;
		}

		object RacesDefaults(Req r)
		{
			return Vars("races", Races());
		}

		object CheckName(Req r)
		{
			User other = ByName(r.S("name"));
			return Vars("user_exists", other != null && other != r.U);
		}

		static readonly string[] NameStarts = { "Ar", "Bel", "Dor", "El", "Fen", "Gor", "Hal", "Is", "Kor", "Lun", "Mor", "Nar", "Or", "Ryn", "Sal", "Tor", "Ul", "Val", "Yr", "Zan" };
		static readonly string[] MaleEnds = { "ak", "dor", "gar", "ion", "mir", "or", "rik", "us", "win" };
		static readonly string[] FemaleEnds = { "a", "ela", "ia", "ina", "ira", "wen", "yl", "eth" };

		// Names no hero bears yet, for the gender asked: one as "name", more as "generated_names".
		object GenerateName(Req r)
		{
			string[] ends = r.S("gender") == "f" ? FemaleEnds : MaleEnds;
			int count = Math.Max(1, Math.Min(10, r.I("cnt")));
			List<object> names = new List<object>();
			for (int tries = 0; names.Count < count && tries < 200; tries++)
			{
				string name = NameStarts[rnd.Next(NameStarts.Length)] + ends[rnd.Next(ends.Length)];
				if (tries > 100)
				{
					name += rnd.Next(10, 99);
				}
				if (ByName(name) == null && !names.Contains(name))
				{
					names.Add(name);
				}
			}
			return count == 1 ? Vars("name", names[0]) : Vars("generated_names", names);
		}

		// Creates the hero (a guest's first one, free) or changes its name and looks (at the price).
		object ChangeSkin(Req r)
		{
			User u = r.U;
			string name = r.S("name").Trim();
			int race = r.I("race");
			int error = NameError(name);
			if (error != 0)
			{
				return Error(error);
			}
			User other = ByName(name);
			if (other != null && other != u)
			{
				return Error(LoginBusy);
			}
			if (race < 1 || race >= RaceNames.Length)
			{
				return Error(CantUse);
			}
			if (!u.IsTemp && !Spend(u, 0, SkinPrice))
			{
				return Error(InActivity);
			}
			u.Name = name;
			u.Gender = r.S("gender") == "f" ? "f" : "m";
			u.Head = Math.Max(1, r.I("head"));
			u.Body = Math.Max(1, Math.Min(Bodies, r.I("body")));
			if (u.IsTemp)
			{
				u.IsTemp = false;
				u.InTutorial = true;
				for (int s = 0; s < 5; s++)
				{
					u.Skills[SkillNames[s]] = RaceSkills[race][s];
				}
				u.Race = race;
				u.Gold = 200;
				u.Shrooms = 10;
				u.Life = MaxLife(u);
				u.Energy = MaxEnergy;
				Give(u, Catalogue.First(d => d.Kind == "potions"), "magic_holders", 0);
				Notify(u, 20, false);
			}
			u.Race = race;
			return Own(u, true);
		}

		object ChangeSkinPrice(Req r)
		{
			return Vars("price", D("money1", 0, "money2", SkinPrice));
		}

		// Skill levels bought on the hero screen (field per skill: how many levels), paid in gold.
		object SkillsUp(Req r)
		{
			User u = r.U;
			Dictionary<string, int> skills = new Dictionary<string, int>(u.Skills);
			int gold = u.Gold;
			foreach (string s in SkillNames)
			{
				for (int n = r.I(s); n > 0; n--)
				{
					skills[s]++;
					gold -= SkillCost(s, skills[s]);
				}
			}
			if (gold < 0)
			{
				return Error(InActivity);
			}
			u.Skills = skills;
			u.Gold = gold;
			return Own(u, false);
		}

		// What a skill level costs in gold (StatCalculator.CalculateStat).
		static int SkillCost(string skill, int level)
		{
			double[] pow = { 2.6, 2.35, 2.3, 2.45, 2.5 };
			return level < 7 ? 1 : (int)Math.Floor(Math.Pow(level - 5, pow[Array.IndexOf(SkillNames, skill)]));
		}

		object SetLocale(Req r)
		{
			r.U.Locale = r.S("locale");
			return Own(r.U, false);
		}

		object EndTutorial(Req r)
		{
			r.U.InTutorial = false;
			return Own(r.U, false);
		}

		// A confirmation link is "mailed": following it (player/confirm_mail/?code=...) confirms the mail.
		object SendConfirmationMail(Req r)
		{
			if (r.U.Mail != string.Empty && !r.U.MailConfirmed)
			{
				r.U.MailCode = Guid.NewGuid().ToString("N");
				Console.WriteLine("Mail to " + r.U.Mail + ": " + r.Base + "player/confirm_mail/?code=" + r.U.MailCode);
			}
			return Own(r.U, false);
		}

		object ConfirmMail(Req r)
		{
			User u = users.Values.FirstOrDefault(x => x.MailCode != string.Empty && x.MailCode == r.S("code"));
			if (u == null)
			{
				return "Unknown confirmation code.";
			}
			u.MailConfirmed = true;
			u.MailCode = string.Empty;
			return "The mail " + u.Mail + " is confirmed.";
		}

		// Whether the mail belongs to an account (a real server would mail a reset link).
		object ResetPassword(Req r)
		{
			return Vars("sent", users.Values.Any(x => x.Mail != string.Empty && string.Equals(x.Mail, r.S("mail").Trim(), StringComparison.OrdinalIgnoreCase)));
		}

		object DeleteAccount(Req r)
		{
			int id = r.U.Id;
			users.Remove(id);
			foreach (string k in sessions.Where(p => p.Value == id).Select(p => p.Key).ToList())
			{
				sessions.Remove(k);
				sessionDevices.Remove(k);
			}
			foreach (string k in devices.Where(p => p.Value == id).Select(p => p.Key).ToList())
			{
				devices.Remove(k);
			}
			foreach (User o in users.Values)
			{
				o.Friends.Remove(id);
				o.AskedBy.Remove(id);
			}
			return "exit";
		}

		object Logout(Req r)
		{
			sessions.Remove(r.S("hs"));
			sessionDevices.Remove(r.S("hs"));
			return D();
		}

		// A Facebook account: bound to the player when new; when it already holds another hero, both heroes
		// are sent to be compared (player/facebook_keep/ picks one).
		object FacebookLogin(Req r)
		{
			string fb = r.S("fb_id");
			if (fb == string.Empty)
			{
				return Error(NoUser);
			}
			User other = users.Values.FirstOrDefault(x => x.FbId == fb);
			if (other == null || other == r.U)
			{
				r.U.FbId = fb;
				return Own(r.U, false);
			}
			Tick(other);
			r.U.FbAsked = fb;
			return Vars("facebook_users", D("user1", D("user", UserTable(r.U, false)), "user2", D("user", UserTable(other, false))));
		}

		// The hero kept after the comparison: this device plays it from now on, with the Facebook account.
		object FacebookKeep(Req r)
		{
			User kept;
			if (!users.TryGetValue(r.I("id"), out kept) || kept.IsBot)
			{
				return Error(NoUser);
			}
			string fb = r.U.FbAsked;
			if (fb == string.Empty || (kept != r.U && kept.FbId != fb))
			{
				return Error(NoUser);
			}
			foreach (User x in users.Values)
			{
				if (x.FbId == fb)
				{
					x.FbId = string.Empty;
				}
			}
			r.U.FbAsked = string.Empty;
			kept.FbId = fb;
			Bind(r, kept);
			Tick(kept);
			return Own(kept, true);
		}

		object SyncTime(Req r)
		{
			return D("time", UnixNow);
		}

		object LogClientError(Req r)
		{
			ClientErrors.Add(r.S("data"));
			if (Verbose)
			{
				Console.WriteLine("Client error: " + r.S("data"));
			}
			return D();
		}
			// --- downloads: the files of the content folder ---
		// Each file is a bundle "<name>.u3d" (a zip holding it, as the engine stand-in's AssetBundle reads)
		// listed in list_bundles as "<name>;<type>"; the files of each sub-folder (top-level ones: folder "0")
		// make one pack "<folder>/<folder>.pak" in PackFile's format, linked from check_resources/.

		List<string> ContentFiles()
		{
			if (contentDir == null || !Directory.Exists(contentDir))
			{
				return new List<string>();
			}
			return Directory.GetFiles(contentDir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToList();
		}

		string FolderOf(string file)
		{
			string dir = Path.GetRelativePath(contentDir, Path.GetDirectoryName(file));
			return dir == "." ? "0" : dir.Replace('\\', '/').Split('/')[0];
		}

		static string TypeOf(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
			case ".png":
			case ".jpg":
				return "UnityEngine.Texture2D";
			case ".txt":
			case ".bytes":
			case ".xml":
			case ".json":
				return "UnityEngine.TextAsset";
			case ".ttf":
			case ".otf":
				return "UnityEngine.Font";
			case ".wav":
			case ".ogg":
			case ".mp3":
				return "UnityEngine.AudioClip";
			case ".prefab":
				return "UnityEngine.GameObject";
			case ".mat":
				return "UnityEngine.Material";
			default:
				return "UnityEngine.Object";
			}
		}

		object BundleVersion(Req r)
		{
			return Vars("list_bundles", ContentFiles().Where(f => !Raw(f)).Select(f => (object)(Path.GetFileNameWithoutExtension(f) + ";" + TypeOf(f))).ToList());
		}

		// A building's cost table "<screen>_costs.txt" is no bundle: it lies in the cache as it is (CostTableScreen reads it).
		static bool Raw(string file)
		{
			return Path.GetFileName(file).EndsWith("_costs.txt", StringComparison.Ordinal);
		}

		Dictionary<string, object> Links(Req r)
		{
			List<string> files = ContentFiles();
			long bytes = files.Sum(f => new FileInfo(f).Length);
			string stamp = files.Count == 0 ? "0" : files.Max(f => File.GetLastWriteTimeUtc(f)).Ticks.ToString();
			List<object> links = files.Select(FolderOf).Distinct().Select(d => (object)(d + "/" + d + ".pak")).ToList();
			return D("time", stamp, "base_url", r.Base + "packs/", "links", links, "size", (int)Math.Ceiling(bytes / 1048576.0));
		}

		byte[] Pack(string link)
		{
			string[] parts = link.Split('/');
			List<string> files = ContentFiles().Where(f => parts.Length == 2 && FolderOf(f) == parts[0] && parts[1] == parts[0] + ".pak").ToList();
			if (files.Count == 0)
			{
				return null;
			}
			MemoryStream pack = new MemoryStream();
			using (BinaryWriter w = new BinaryWriter(pack))
			{
				w.Write(files.Count);
				foreach (string f in files)
				{
					if (Raw(f))
					{
						byte[] raw = File.ReadAllBytes(f);
						w.Write(Path.GetFileName(f));
						w.Write(raw.Length);
						w.Write(raw);
						continue;
					}
					MemoryStream zip = new MemoryStream();
					using (ZipArchive a = new ZipArchive(zip, ZipArchiveMode.Create, true))
					using (Stream s = a.CreateEntry(Path.GetFileName(f)).Open())
					{
						byte[] data = File.ReadAllBytes(f);
						s.Write(data, 0, data.Length);
					}
					w.Write(Path.GetFileNameWithoutExtension(f) + ".u3d");
					w.Write((int)zip.Length);
					w.Write(zip.ToArray());
				}
			}
			return pack.ToArray();
		}
	}
}
