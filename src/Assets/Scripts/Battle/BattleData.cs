using System;
using System.Collections.Generic;
using UnityEngine;

// One drawn layer of a hero: the bone it hangs on and its texture.
internal class BattleAction
{
	internal BoneSlot Bone;
	internal Texture2D Texture;
	internal string TextureName = string.Empty;
}

// One exchange of blows in a fight log. Actions are "<kind>_<n>": kind 0 hit, 1 critical hit, 2 block, 3 dodge, 4 hurt, 5 knockout.
internal class BattleRound
{
	internal string HeroAction = "0";
	internal string OpponentAction = "0";
	internal int HeroDamage;
	internal int OpponentDamage;
	internal int HeroHealth;
	internal int OpponentHealth;
}

// A fight as the server logged it.
internal class BattleLog
{
	internal int FightLogID;
	internal PlayerData Hero_info;
	internal PlayerData Opponent_info;
	internal List<BattleRound> Log;
	internal bool HeroWon;
	internal bool IsReplay;
	internal int Gold;
	internal int Shrooms;
	internal int Experience;
}

// Reads the server's "fight_log" table (keys in the model protocol notes).
internal class BattleLogReader
{
	private BattleLog log;

	/// <summary>
	/// Not a replay, and the hero is this client's player.
	/// </summary>
	internal BattleLogReader(Dictionary<string, object> tbl) : this(tbl, false, true)
	{
	}

	// replay: the fight is watched again (no rewards are handed out); own: the hero is this client's player, else the
	// log's "user" (the attacker), and the result is that of the player's side (the defender's when he is not the attacker).
	internal BattleLogReader(Dictionary<string, object> tbl, bool replay, bool own)
	{
		log = new BattleLog();
		log.IsReplay = replay;
		// A table without "rounds" leaves an empty log: the id is 0, both heroes are null and Log
		// is null. Callers must allow for that.
		if (tbl == null || !tbl.ContainsKey("rounds"))
		{
			return;
		}
		log.FightLogID = GetInt(tbl, "id");
		// With own set but no World instance yet, the hero is read from "user" instead.
		log.Hero_info = own && World.Instance != null ? World.Instance.Player : ReadHero(tbl, "user", "user_items", BattleSide.self);
		log.Opponent_info = ReadHero(tbl, "opponent", "opponent_items", BattleSide.opponent);
		// The player's side wins when "winner" names it. That is "user" when the hero is the
		// player, else "opponent", e.g. a defender watching an attack on himself. A missing
		// "winner" reads as a loss.
		log.HeroWon = tbl.ContainsKey("winner") && (string)tbl["winner"] == (own || log.Hero_info.m_UserID == World.Instance.Player.m_UserID ? "user" : "opponent");
		log.Gold = GetInt(tbl, "award_gold");
		log.Shrooms = GetInt(tbl, "award_shrooms");
		log.Experience = GetInt(tbl, "award_experience");
		log.Log = new List<BattleRound>();
		// "rounds" must be an ArrayList of string-keyed tables. Each round needs both action keys,
		// since the indexer throws without them; the numbers default to 0.
		foreach (object o in (System.Collections.ArrayList)tbl["rounds"])
		{
			Dictionary<string, object> r = (Dictionary<string, object>)o;
			BattleRound round = new BattleRound();
			// Actions may arrive as numbers. Convert.ToString turns 1 into "1".
			round.HeroAction = Convert.ToString(r["user_action"]);
			round.OpponentAction = Convert.ToString(r["opponent_action"]);
			round.HeroDamage = GetInt(r, "user_damage");
			round.OpponentDamage = GetInt(r, "opponent_damage");
			round.HeroHealth = GetInt(r, "user_health");
			round.OpponentHealth = GetInt(r, "opponent_health");
			log.Log.Add(round);
		}
	}

	internal BattleLog GetBattleLog()
	{
		return log;
	}

	/// <summary>
	/// Returns null when the side is absent. The opponent's items go to LoadItems under the same
	/// "user_items" key as the user's.
	/// </summary>
	private static PlayerData ReadHero(Dictionary<string, object> tbl, string key, string itemsKey, BattleSide side)
	{
		if (!tbl.ContainsKey(key))
		{
			return null;
		}
		PlayerData hero = new PlayerData(side);
		PlayerData.Initialize(hero);
		hero.ApplyUserTable((Dictionary<string, object>)tbl[key], true);
		if (tbl.ContainsKey(itemsKey))
		{
			Dictionary<string, object> items = new Dictionary<string, object>();
			items.Add("user_items", tbl[itemsKey]);
			hero.LoadItems(items);
		}
		return hero;
	}

	/// <summary>
	/// A missing key gives 0. Convert.ToInt32 rounds doubles half to even (2.5 gives 2) and throws
	/// on text that is not a number or on values outside int range.
	/// </summary>
	private static int GetInt(Dictionary<string, object> tbl, string key)
	{
		return tbl.ContainsKey(key) ? Convert.ToInt32(tbl[key]) : 0;
	}
}

// A quest (or the fight scene it leads to) as the server describes it.
public class FightData
{
	public string quest_name = string.Empty;
	public string quest_description = string.Empty;
	public int quest_duration;
	public int energy_cost;
	public string QuestLocation_txt = string.Empty;
	public int location = 1;
	public int skip_price;
	public int gold;
	public int shrooms;
	public int exp;
	public int minions;
	public int money4;
	public string bgmusic = string.Empty;

	public FightData()
	{
	}

	// The scene of a fight: its location (1 when the table names none) gives the music.
	internal FightData(Dictionary<string, object> data)
	{
		if (data.ContainsKey("location"))
		{
			location = Convert.ToInt32(data["location"]);
		}
		bgmusic = QuestManager.GetBgMusic(location);
	}
}

// What a sound being loaded is for: loop, resume where it stopped, volume (-1: the player's fx volume).
internal class AudioParams
{
	internal bool Loop;
	internal bool FromPosition;
	internal float Volume = -1f;
}

// A wait of some milliseconds inside a coroutine.
internal class WaitForMilliseconds : System.Collections.IEnumerator
{
	private float until;

	/// <summary>
	/// Counts in Time.time, so the wait follows the game clock and its time scale. Example: 250 ms
	/// asked at Time.time 10 ends once Time.time reaches 10.25.
	/// </summary>
	internal WaitForMilliseconds(float milliseconds)
	{
		until = Time.time + milliseconds / 1000f;
	}

	public object Current
	{
		get { return null; }
	}

	public bool MoveNext()
	{
		// Current is null, so a coroutine running this waits one frame per step until MoveNext
		// turns false.
		return Time.time < until;
	}

	public void Reset()
	{
		// It cannot be restarted; make a new wait instead.
		throw new NotSupportedException();
	}
}

// Who hears that the boosts of the player's or the opponent's hero changed. Naming a handler registers it;
// naming it again drops it.
internal static class EventHub
{
	private static EventHandler myCharBoosters;
	private static EventHandler opponentCharBoosters;

	/// <summary>
	/// Calling twice with the same handler unsubscribes it.
	/// </summary>
	internal static void MyCharBoosterChanged(EventHandler handler)
	{
		Toggle(ref myCharBoosters, handler);
	}

	internal static void OpponentCharBoosterChanged(EventHandler handler)
	{
		Toggle(ref opponentCharBoosters, handler);
	}

	internal static void RaiseBoostersChanged(BattleSide side)
	{
		EventHandler handler = side == BattleSide.self ? myCharBoosters : opponentCharBoosters;
		if (handler != null)
		{
			handler(null, EventArgs.Empty);
		}
	}

	private static void Toggle(ref EventHandler list, EventHandler handler)
	{
		// Delegates compare equal when they have the same target and method. A new delegate made
		// from the same method on the same object therefore finds and removes the earlier one.
		if (list != null && Array.IndexOf(list.GetInvocationList(), handler) >= 0)
		{
			list -= handler;
		}
		else
		{
			list += handler;
		}
	}
}
