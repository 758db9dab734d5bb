// Stand-in for the game's server: the news, the information board (events, players online, ratings),
// friends, the chat and guilds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	sealed class News
	{
		public int Id, Time;
		public string Caption, Text;
	}

	sealed class Message
	{
		public int Time, From, To;
		public string FromName, ToName, Text;
		public bool Private, Read;
	}

	sealed class Guild
	{
		public int Id;
		public string Name;
	}

	public sealed partial class GameServer
	{
		const int GuildPrice = 10, OnlineMinutes = 10;
		readonly List<News> news = new List<News>();
		readonly List<Message> chat = new List<Message>();
		readonly List<Guild> guilds = new List<Guild>();

		void SeedNews()
		{
			news.Add(new News { Id = 1, Time = UnixNow, Caption = "Welcome, hero!", Text = "The village is yours to explore: the tavern's stranger has quests, the merchant has arms, and the arena awaits the brave." });
			news.Add(new News { Id = 2, Time = UnixNow, Caption = "The arena is open", Text = "Challenge other heroes in the arena: the winner takes a share of the loser's gold." });
		}

		// The newest news the player has not seen, marked seen (shown once the game has loaded).
		Dictionary<string, object> UnreadNews(User u)
		{
			News n = news.OrderByDescending(x => x.Id).FirstOrDefault(x => !u.NewsRead.Contains(x.Id));
			if (n == null)
			{
				return null;
			}
			u.NewsRead.Add(n.Id);
			return D("id", n.Id, "caption", n.Caption, "text", n.Text);
		}

		object NewsList(Req r)
		{
			return Vars("news_list", news.OrderByDescending(x => x.Id).Select(n => (object)D("id", n.Id, "caption", n.Caption, "created_at", n.Time, "is_new", !r.U.NewsRead.Contains(n.Id))).ToList());
		}

		object GetNews(Req r)
		{
			News n = news.FirstOrDefault(x => x.Id == r.I("id"));
			if (n == null)
			{
				return Error(CantUse);
			}
			r.U.NewsRead.Add(n.Id);
			return Vars("inf_news", D("id", n.Id, "caption", n.Caption, "text", n.Text, "created_at", n.Time));
		}

		// --- the information board ---

		object UserEvents(Req r)
		{
			return Vars("events", r.U.Log.Select(e => (object)D("event", e)).ToList());
		}

		// The friends' latest events, each with the friend's id and name (friend_id, friend_name).
		object FriendsEvents(Req r)
		{
			List<object> list = new List<object>();
			foreach (User f in r.U.Friends.Where(users.ContainsKey).Select(id => users[id]))
			{
				foreach (Dictionary<string, object> e in f.Log)
				{
					Dictionary<string, object> copy = new Dictionary<string, object>(e);
					copy["friend_name"] = f.Name;
					copy["friend_id"] = f.Id;
					list.Add(copy);
				}
			}
			return Vars("friends_events", list.Cast<Dictionary<string, object>>().OrderByDescending(e => (int)e["created_at"]).Take(30).Select(e => (object)D("event", e)).ToList());
		}

		bool Online(User u)
		{
			return u.IsBot || Now - u.Seen < TimeSpan.FromMinutes(OnlineMinutes);
		}

		Dictionary<string, object> PlayerRow(User u)
		{
			return D("id", u.Id, "name", u.Name, "is_online", Online(u), "level", u.Level, "race", u.Race, "gender", u.Gender);
		}

		IEnumerable<User> Heroes
		{
			get { return users.Values.Where(x => !x.IsTemp); }
		}

		// Eight players a page.
		object UsersOnline(Req r)
		{
			return Vars("online", Heroes.Where(Online).OrderByDescending(x => x.Level).ThenBy(x => x.Id).Skip(8 * Math.Max(0, r.I("page"))).Take(8).Select(x => (object)PlayerRow(x)).ToList());
		}

		// Ten heroes a page, best first: rows of place, name, level and the value ranked (shown in that order).
		Dictionary<string, object> Rating(string model, int page, IEnumerable<KeyValuePair<User, int>> ranked)
		{
			List<object> list = new List<object>();
			int place = 10 * Math.Max(0, page);
			foreach (KeyValuePair<User, int> p in ranked.Skip(place).Take(10))
			{
				list.Add(D("place", ++place, "name", p.Key.Name, "level", p.Key.Level, "value", p.Value));
			}
			return Vars(model, list);
		}

		object RatingByLevel(Req r)
		{
			return Rating("rating_by_level", r.I("page"), Heroes.OrderByDescending(x => x.Level).ThenByDescending(x => x.Exp).Select(x => new KeyValuePair<User, int>(x, x.Level)));
		}

		// Wins in the period asked: day, week, month (else all).
		object RatingByWins(Req r)
		{
			string period = r.S("period");
			DateTime from = period == "day" ? Now.AddDays(-1) : period == "week" ? Now.AddDays(-7) : period == "month" ? Now.AddMonths(-1) : DateTime.MinValue;
			return Rating("rating_by_wins", r.I("page"), Heroes.Select(x => new KeyValuePair<User, int>(x, x.WinTimes.Count(t => t >= from))).OrderByDescending(p => p.Value).ThenBy(p => p.Key.Id));
		}

		object RatingByMoney(Req r)
		{
			return Rating("rating_by_money", r.I("page"), Heroes.OrderByDescending(x => x.Gold).Select(x => new KeyValuePair<User, int>(x, x.Gold)));
		}

		// --- friends ---

		// Friends (confirmed), the requests to the player (incoming) and the player's own requests.
		object FriendsList(Req r)
		{
			User u = r.U;
			List<object> list = new List<object>();
			foreach (User x in users.Values.Where(x => u.Friends.Contains(x.Id) || u.AskedBy.Contains(x.Id) || x.AskedBy.Contains(u.Id)))
			{
				Dictionary<string, object> row = PlayerRow(x);
				row["confirmed"] = u.Friends.Contains(x.Id);
				row["incoming"] = u.AskedBy.Contains(x.Id);
				list.Add(row);
			}
			return Vars("friends", list);
		}

		void MakeFriends(User a, User b)
		{
			a.AskedBy.Remove(b.Id);
			b.AskedBy.Remove(a.Id);
			a.Friends.Add(b.Id);
			b.Friends.Add(a.Id);
		}

		// A friendship request to a player (by id, or by name): he is told; the village's other heroes
		// (those not played from a device) accept at once.
		object SendFriendship(Req r)
		{
			User u = r.U;
			User to;
			if (r.S("to") != string.Empty ? !users.TryGetValue(r.I("to"), out to) : (to = ByName(r.S("to_name"))) == null)
			{
				return Error(NoUser);
			}
			if (to == u || to.IsTemp)
			{
				return Error(NoUser);
			}
			if (u.AskedBy.Contains(to.Id) || to.IsBot)
			{
				MakeFriends(u, to);
				Notify(u, 28, true, "user_name", to.Name, "user_id", to.Id);
			}
			else if (!u.Friends.Contains(to.Id))
			{
				to.AskedBy.Add(u.Id);
				Notify(to, 26, true, "user_name", u.Name, "user_id", u.Id, "id", u.Id);
			}
			return Own(u, false);
		}

		object ConfirmFriendship(Req r)
		{
			User from;
			if (users.TryGetValue(r.I("from"), out from) && r.U.AskedBy.Contains(from.Id))
			{
				MakeFriends(r.U, from);
				Notify(from, 28, true, "user_name", r.U.Name, "user_id", r.U.Id);
			}
			return Own(r.U, false);
		}

		// Ends a friendship (or refuses a request, or takes one back).
		object DeleteFriendship(Req r)
		{
			User other;
			if (users.TryGetValue(r.I("with"), out other))
			{
				bool were = r.U.Friends.Remove(other.Id) | other.Friends.Remove(r.U.Id) | r.U.AskedBy.Remove(other.Id) | other.AskedBy.Remove(r.U.Id);
				if (were)
				{
					Notify(other, 27, true, "user_name", r.U.Name, "user_id", r.U.Id);
				}
			}
			return Own(r.U, false);
		}

		// --- the chat ---

		int UnreadMessages(User u)
		{
			return chat.Count(m => m.Private && m.To == u.Id && !m.Read);
		}

		// Posts the message (none when empty; at most 200 characters kept; private=1 only the two see it), then
		// gives the page of messages the player may see, newest first; his unread private ones are marked read.
		object PostMessage(Req r)
		{
			User u = r.U;
			string text = r.S("message").Trim();
			if (text.Length > 200)
			{
				text = text.Substring(0, 200);
			}
			if (text != string.Empty)
			{
				User to;
				users.TryGetValue(r.I("id_to"), out to);
				chat.Add(new Message { Time = UnixNow, From = u.Id, FromName = u.Name, To = to == null ? 0 : to.Id, ToName = to == null ? string.Empty : to.Name, Text = text, Private = r.S("private") == "1" && to != null });
			}
			List<object> list = new List<object>();
			foreach (Message m in chat.Where(m => !m.Private || m.From == u.Id || m.To == u.Id).Reverse().Skip(20 * Math.Max(0, r.I("page"))).Take(20))
			{
				bool isNew = m.Private && m.To == u.Id && !m.Read;
				if (m.To == u.Id)
				{
					m.Read = true;
				}
				list.Add(D("time", DateTime.UnixEpoch.AddSeconds(m.Time).ToString("HH:mm:ss"), "id_from", m.From, "name_from", m.FromName, "id_to", m.To,
					"name_to", m.ToName, "message", m.Text, "is_new", isNew, "private", m.Private));
			}
			return Vars("chat_messages", list);
		}

		// --- guilds ---

		// referral: the guild's name; the player joins the guild of that name, or founds it for shrooms.
		object GuildList(Req r)
		{
			User u = r.U;
			string name = r.S("referral").Trim();
			if (name == string.Empty || guilds.Any(g => g.Id == u.GuildId))
			{
				return Own(u, false);
			}
			Guild guild = guilds.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
			if (guild == null)
			{
				int error = NameError(name);
				if (error != 0)
				{
					return Error(error);
				}
				if (!Spend(u, 0, GuildPrice))
				{
					return Error(InActivity);
				}
				guild = new Guild { Id = guilds.Count + 1, Name = name };
				guilds.Add(guild);
			}
			u.GuildId = guild.Id;
			return Own(u, false);
		}

		object GuildMembers(Req r)
		{
			int id = r.I("id");
			return Vars("guild_members", users.Values.Where(x => id != 0 && x.GuildId == id).Select(x => (object)PlayerRow(x)).ToList());
		}
	}
}
