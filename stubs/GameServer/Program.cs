// Stand-in for the game's server: an HTTP listener on 127.0.0.1 answering the URLs the client posts to
// (form fields in, JSON out, in the shapes the client's actions read) from a small in-memory state that
// starts fresh each run. Not the real server: only what lets each of the game's jobs run and see its input
// come back. This file: the listener, the URL table, the form and the JSON helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace GameServerStandIn
{
	public static class Program
	{
		// GameServer [port [content folder, else the shipped content]]: runs until killed.
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			GameServer server = args.Length > 1 ? new GameServer(port, args[1]) : new GameServer(port);
			server.Verbose = true;
			server.Start();
			Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}

	// One request: its form fields (POST body and query), the player it comes from, and the server's address.
	sealed class Req
	{
		public Dictionary<string, string> F = new Dictionary<string, string>();
		public User U;
		public string Base;
		public string Path;

		public string S(string key)
		{
			string v;
			return F.TryGetValue(key, out v) ? v : string.Empty;
		}

		public int I(string key)
		{
			int n;
			return int.TryParse(S(key), out n) ? n : 0;
		}
	}

	public sealed partial class GameServer
	{
		// errorID numbers the client knows (its enum ServerErrorCode).
		const int InActivity = 10001, LoginBusy = 11001, TooShort = 11002, TooLong = 11003, BadSymbols = 11004,
			NoUser = 11005, BadMail = 11006, CantUse = 12001, BagFull = 12002, MagicFull = 12003, NoHealth = 13002,
			Avoided = 13003, TooWeak = 13005, TooStrong = 13006, WaitHour = 13007, NoEnergy = 14001,
			QuestNoHealth = 14002, CaveLevel = 14003, GuardTime = 15001;

		static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, Func<Req, object>> routes;
		readonly object sync = new object();
		readonly Random rnd = new Random();
		readonly string contentDir;
		TimeSpan offset;

		public int Port { get; private set; }

		// Prints each request and answer to the console.
		public bool Verbose { get; set; }

		// The error reports the client sent (log_client_error/), oldest first.
		public List<string> ClientErrors { get; private set; }

		// The paths asked for (e.g. "sync_time/", "packs/0/0.pak"), oldest first.
		public List<string> Requests { get; private set; }

		// The shipped content: the village panorama (content/ beside the program).
		public GameServer(int port) : this(port, Path.Combine(AppContext.BaseDirectory, "content"))
		{
		}

		// contentDir: a folder whose files are served as downloadable bundles and packs (none when null).
		public GameServer(int port, string contentDir)
		{
			Port = port;
			this.contentDir = contentDir;
			ClientErrors = new List<string>();
			Requests = new List<string>();
			routes = new Dictionary<string, Func<Req, object>>
			{
				// start, account and hero (Accounts.cs)
				{ "check_resources/", CheckResources },
				{ "get_last_bundle_version/", BundleVersion },
				{ "player/register/", Register },
				{ "reinit/", Own },
				{ "blank/", Blank },
				{ "player/state/", State },
				{ "player/items/", OwnWithItems },
				{ "player/info/", Info },
				{ "player/prices/", Prices },
				{ "player/races_default_params/", RacesDefaults },
				{ "player/check_name/", CheckName },
				{ "player/generate_name/", GenerateName },
				{ "player/change_skin/", ChangeSkin },
				{ "player/change_skin_price/", ChangeSkinPrice },
				{ "player/skills_up/", SkillsUp },
				{ "player/set_locale/", SetLocale },
				{ "player/end_tutorial/", EndTutorial },
				{ "player/send_confirmation_mail/", SendConfirmationMail },
				{ "player/confirm_mail/", ConfirmMail },
				{ "player/reset_password/", ResetPassword },
				{ "player/delete/", DeleteAccount },
				{ "player/logout/", Logout },
				{ "player/facebook_login/", FacebookLogin },
				{ "player/facebook_keep/", FacebookKeep },
				{ "sync_time/", SyncTime },
				{ "log_client_error/", LogClientError },
				// merchant, dealer, slot machine, bartender (Shop.cs)
				{ "shop/items/", ShopItems },
				{ "shop/regenerate/", ShopRegenerate },
				{ "shop/buy/", ShopBuy },
				{ "shop/buy_and_use/", ShopBuyAndUse },
				{ "shop/use/", ShopUse },
				{ "shop/sale/", ShopSale },
				{ "shop/take_off/", ShopTakeOff },
				{ "dealer/buy_gold/", DealerBuyGold },
				{ "dealer/buy_shrooms/", DealerBuyShrooms },
				{ "dealer/buy_shrooms_market/", DealerMarket },
				{ "dealer/mgates_url/", DealerMgatesUrl },
				{ "dealer/mgates/", DealerMgatesPage },
				{ "gambling/slot_machine_index/", SlotIndex },
				{ "gambling/start_slot_machine/", SlotStart },
				{ "gambling/slot_machine_finish/", SlotFinish },
				{ "tavern/bartender/", Bartender },
				{ "tavern/buy/", TavernBuy },
				// mansion, guard, mine, quests, fights (Work.cs)
				{ "mansion/index/", MansionIndex },
				{ "mansion/buy/", MansionBuy },
				{ "stand-in/advance/", StandInAdvance },
				{ "stand-in/level/", StandInLevel },
				{ "guard/start/", GuardStart },
				{ "guard/resume/", GuardResume },
				{ "guard/skip/", GuardSkip },
				{ "shrooms_cave/timer/", CaveStart },
				{ "shrooms_cave/cancel/", CaveCancel },
				{ "tavern/list/", QuestList },
				{ "tavern/start_quest/", QuestStart },
				{ "tavern/current_quest/", QuestCurrent },
				{ "tavern/skip_quest/", QuestSkip },
				{ "tavern/cancel_quest/", QuestCancel },
				{ "fight/find_opponent/", FindOpponent },
				{ "fight/eat_shroom/", EatShroom },
				{ "fight/attack/", Attack },
				{ "fight/get_log/", GetFightLog },
				// news, info board, friends, chat, guild (Social.cs)
				{ "news/index/", NewsList },
				{ "news/get_news/", GetNews },
				{ "info_board/user_events/", UserEvents },
				{ "info_board/friends_events/", FriendsEvents },
				{ "info_board/users_online/", UsersOnline },
				{ "info_board/rating_by_level/", RatingByLevel },
				{ "info_board/rating_by_wins/", RatingByWins },
				{ "info_board/rating_by_money/", RatingByMoney },
				{ "player/friends/", FriendsList },
				{ "player/send_friendship/", SendFriendship },
				{ "player/confirm_friendship/", ConfirmFriendship },
				{ "player/delete_friendship/", DeleteFriendship },
				{ "chat/post_message/", PostMessage },
				{ "guild/list/", GuildList },
				{ "guild/members/", GuildMembers },
			};
			Seed();
		}

		public void Start()
		{
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			Thread thread = new Thread(Loop);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			if (listener.IsListening)
			{
				listener.Stop();
			}
			listener.Close();
		}

		// Moves the server's clock forward (timers, regeneration and income follow it).
		public void Advance(int seconds)
		{
			lock (sync)
			{
				offset += TimeSpan.FromSeconds(seconds);
			}
		}

		DateTime Now
		{
			get { return DateTime.UtcNow + offset; }
		}

		int UnixNow
		{
			get { return (int)(Now - DateTime.UnixEpoch).TotalSeconds; }
		}

		void Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Serve(ctx);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					try
					{
						Reply(ctx, Encoding.UTF8.GetBytes("Internal server error: " + e.Message), "text/plain");
					}
					catch (Exception)
					{
					}
				}
			}
		}

		void Serve(HttpListenerContext ctx)
		{
			HttpListenerRequest http = ctx.Request;
			Req r = new Req();
			r.Base = "http://" + http.Url.Authority + "/";
			r.Path = http.Url.AbsolutePath.TrimStart('/');
			lock (Requests)
			{
				Requests.Add(r.Path);
			}
			if (r.Path.StartsWith("packs/"))
			{
				byte[] pack = Pack(r.Path.Substring(6));
				if (pack == null)
				{
					ctx.Response.StatusCode = 404;
				}
				Reply(ctx, pack ?? Encoding.UTF8.GetBytes("404 Not Found"), "application/octet-stream");
				return;
			}
			if (!r.Path.EndsWith("/"))
			{
				r.Path += "/";
			}
			ReadForm(http.Url.Query, r.F);
			if (http.HasEntityBody)
			{
				using (StreamReader reader = new StreamReader(http.InputStream, Encoding.UTF8))
				{
					ReadForm(reader.ReadToEnd(), r.F);
				}
			}
			object answer;
			lock (sync)
			{
				Func<Req, object> route;
				if (!routes.TryGetValue(r.Path, out route))
				{
					answer = "404 Not Found";
				}
				else
				{
					r.U = FindUser(r);
					if (r.U != null)
					{
						r.U.Seen = Now;
						Tick(r.U);
					}
					answer = r.U == null && !Anonymous(r.Path) ? Error(NoUser) : route(r);
				}
			}
			string text = answer as string ?? JsonSerializer.Serialize(answer, Json);
			if (Verbose)
			{
				Console.WriteLine(r.Path + " " + Describe(r.F) + " -> " + (text.Length > 400 ? text.Substring(0, 400) + "..." : text));
			}
			Reply(ctx, Encoding.UTF8.GetBytes(text), answer is string ? "text/plain; charset=utf-8" : "application/json; charset=utf-8");
		}

		// URLs answered without a known player.
		static bool Anonymous(string path)
		{
			return path == "check_resources/" || path == "get_last_bundle_version/" || path == "player/register/" || path == "player/reset_password/"
				|| path == "sync_time/" || path == "log_client_error/" || path == "player/logout/" || path == "player/confirm_mail/"
				|| path == "dealer/mgates/" || path == "player/races_default_params/" || path == "player/prices/" || path == "player/check_name/"
				|| path.StartsWith("stand-in/");
		}

		static void Reply(HttpListenerContext ctx, byte[] body, string type)
		{
			ctx.Response.ContentType = type;
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.OutputStream.Close();
		}

		// Fields of a query or form body; a name given twice keeps its first value.
		static void ReadForm(string text, Dictionary<string, string> form)
		{
			var values = HttpUtility.ParseQueryString(text ?? string.Empty);
			foreach (string key in values.AllKeys)
			{
				if (key != null && !form.ContainsKey(key))
				{
					form[key] = values.GetValues(key)[0];
				}
			}
		}

		static string Describe(Dictionary<string, string> form)
		{
			StringBuilder s = new StringBuilder();
			foreach (KeyValuePair<string, string> f in form)
			{
				if (f.Key != "version" && f.Key != "referer" && !f.Key.StartsWith("graphics") && !f.Key.StartsWith("supports")
					&& !f.Key.StartsWith("processor") && f.Key != "systemMemorySize" && f.Key != "operatingSystem" && f.Key != "deviceModel")
				{
					s.Append(f.Key).Append('=').Append(f.Value.Length > 60 ? f.Value.Substring(0, 60) + "..." : f.Value).Append(' ');
				}
			}
			return s.ToString().TrimEnd();
		}

		// --- JSON shapes ---

		static Dictionary<string, object> D(params object[] kv)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			for (int i = 0; i + 1 < kv.Length; i += 2)
			{
				d[(string)kv[i]] = kv[i + 1];
			}
			return d;
		}

		static Dictionary<string, object> Vars(params object[] kv)
		{
			return D("vars", D(kv));
		}

		// A refusal: the client's ErrorHandlerAction shows the dialog of the code and clears its locks.
		static Dictionary<string, object> Error(int code, params object[] extra)
		{
			Dictionary<string, object> v = D(extra);
			v["errorID"] = code;
			return D("vars", v);
		}

		// The player's own table as "current_user" reads it.
		Dictionary<string, object> CurrentUser(User u)
		{
			return D("user", UserTable(u, true));
		}

		// vars {current_user, user_items?}: the answer of the requests that change the player.
		Dictionary<string, object> Own(User u, bool items)
		{
			return items ? Vars("current_user", CurrentUser(u), "user_items", ItemsTable(u)) : Vars("current_user", CurrentUser(u));
		}

		object Own(Req r)
		{
			return Own(r.U, false);
		}

		object OwnWithItems(Req r)
		{
			return Own(r.U, true);
		}

		// The player's table applied, then the sender's handler called with nothing: for packets with no model name.
		Dictionary<string, object> Applied(User u)
		{
			return D("current_user", CurrentUser(u), "vars", new List<object>());
		}

		// The events that came since the player last looked, as the top-level "last_events" the client shows.
		Dictionary<string, object> WithEvents(User u, Dictionary<string, object> answer)
		{
			if (u.Pending.Count > 0)
			{
				List<object> list = new List<object>();
				foreach (Dictionary<string, object> e in u.Pending)
				{
					list.Add(D("event", e));
				}
				u.Pending.Clear();
				answer["last_events"] = list;
			}
			return answer;
		}
	}
}
