/*
 * Builds sprite clip names and matching ActionType entries from coded action strings such as
 * "1_2", where the text before the first underscore picks the action. SetAction, AddIdleClip,
 * AddWinClip and AddLoseClip append to two lists the caller owns, one of clip names and one of
 * actions. When the quest flag is set, a prefix from GetBossPrefix replaces "hero". GetClipAction
 * turns a code into a segment name inside a loaded clip, and GetActionType picks an outcome from a
 * pair of user and opponent codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AnimationClipHelper
{
	public static void SetAnimationClip(List<string> list, string clipCode, bool isQuest, int boss_body, bool withIdle, List<ActionType> actions)
	{
		// A blank or whitespace-only code adds nothing to either list.
		if (clipCode.Trim() == string.Empty)
		{
			return;
		}
		if (!clipCode.Contains("_"))
		{
			if (withIdle)
			{
				AnimationClipHelper.AddIdleClip(list, isQuest, boss_body, actions);
			}
			list.Add(AnimationClipHelper.GetClipName(clipCode, isQuest, boss_body));
			AnimationClipHelper.SetAction(actions, clipCode);
		}
		else
		{
			if (withIdle)
			{
				AnimationClipHelper.AddIdleClip(list, isQuest, boss_body, actions);
			}
			// Only the text before the first underscore picks the clip, so "4_1" adds the same
			// clip and action as "4".
			list.Add(AnimationClipHelper.GetClipName(clipCode.Split(new char[]
			{
				'_'
			})[0].ToString(), isQuest, boss_body));
			AnimationClipHelper.SetAction(actions, clipCode.Split(new char[]
			{
				'_'
			})[0].ToString());
		}
	}

	private static string GetClipName(string code, bool isQuest, int boss_body)
	{
		string text = "hero";
		if (isQuest)
		{
			text = AnimationClipHelper.GetBossPrefix(boss_body);
		}
		// Codes "0" to "5" map to attack, critical, block, dodge, hurt and knockout, and any other
		// code gets the idle clip name.
		switch (code)
		{
		case "0":
			return text + "_attack";
		case "1":
			return text + "_critical";
		case "2":
			return text + "_block";
		case "3":
			return text + "_dodge";
		case "4":
			return text + "_hurt";
		case "5":
			return text + "_knockout";
		}
		return text + "_idle";
	}

	public static void AddIdleClip(List<string> list, bool isQuest, int boss_body, List<ActionType> actions)
	{
		string text = "hero";
		if (isQuest)
		{
			text = AnimationClipHelper.GetBossPrefix(boss_body);
		}
		list.Add(text + "_idle");
		actions.Add(ActionType.idle);
	}

	public static void AddWinClip(List<string> list, bool isQuest, int boss_body, List<ActionType> actions)
	{
		string text = "hero";
		if (isQuest)
		{
			text = AnimationClipHelper.GetBossPrefix(boss_body);
		}
		list.Add(text + "_win");
		actions.Add(ActionType.win);
	}

	public static void AddLoseClip(List<string> list, bool isQuest, int boss_body, List<ActionType> actions)
	{
		string text = "hero";
		if (isQuest)
		{
			text = AnimationClipHelper.GetBossPrefix(boss_body);
		}
		list.Add(text + "_lose");
		actions.Add(ActionType.lose);
	}

	public static string GetRoundClip()
	{
		return "arena_round_header";
	}

	/// <summary>
	/// Unlike GetClipName, this adds no action for codes outside "0" to "5".
	/// </summary>
	public static void SetAction(List<ActionType> actions, string prefix)
	{
		string key;
		switch ((key = prefix))
		{
		case "0":
			actions.Add(ActionType.attack);
			break;
		case "1":
			actions.Add(ActionType.critical_attack);
			break;
		case "2":
			actions.Add(ActionType.block);
			break;
		case "3":
			actions.Add(ActionType.dodge);
			break;
		case "4":
			actions.Add(ActionType.hurt);
			break;
		case "5":
			actions.Add(ActionType.knockout);
			break;
		}
	}

	public static SpriteAnimationClip GetClipByUser(PlayerData char_info)
	{
		string res_name = "hero_clip";
		if (char_info.CurrRace == CharacterRace.boss)
		{
			res_name = AnimationClipHelper.GetBossPrefix(char_info.GetBossBody()) + "_clip";
		}
		return AnimationCleaner.LoadClipFromFile(res_name);
	}

	public static string GetClipAction(SpriteAnimationClip clip, string action)
	{
		string text = "0";
		string text2 = string.Empty;
		string text3 = string.Empty;
		string[] array = action.Split(new char[]
		{
			'_'
		});
		// For "1_2" the base code is "1" and the variant is "2". A variant of "0" counts as none,
		// so "0_0" resolves like "0".
		if (array.Length > 1)
		{
			text = array[0].Trim();
			text2 = array[1].Trim();
			if (text2.Trim() == "0")
			{
				text2 = string.Empty;
			}
		}
		else
		{
			text = array[0].Trim();
		}
		string key;
		switch ((key = text))
		{
		case "0":
			text3 = "attack";
			break;
		case "1":
			text3 = "critical";
			break;
		case "2":
			text3 = "block";
			break;
		case "3":
			text3 = "dodge";
			break;
		case "4":
			text3 = "hurt";
			break;
		case "5":
			text3 = "knockout";
			break;
		}
		// With base "1" and variant "2" this tries "critical_2" and falls back to "critical" when
		// the clip has no such segment. An unknown base code leaves the name empty.
		string text4 = text3 + text2;
		if (text2 != string.Empty)
		{
			text4 = text3 + "_" + text2;
		}
		if (clip.ContainsSegment(text4))
		{
			return text4;
		}
		return text3;
	}

	public static ActionType GetActionType(string userAction, string opponentAction)
	{
		string text = userAction.Split(new char[]
		{
			'_'
		})[0];
		string text2 = opponentAction.Split(new char[]
		{
			'_'
		})[0];
		// The opponent's dodge is checked before its block, and both before the user's critical,
		// so a critical against a dodge yields dodge.
		if (text2 == "3")
		{
			return ActionType.dodge;
		}
		if (text2 == "2")
		{
			return ActionType.block;
		}
		if (text == "1")
		{
			return ActionType.critical_attack;
		}
		return ActionType.unknow;
	}
}
