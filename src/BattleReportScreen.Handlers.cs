using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class BattleReportScreen
{
	private const float RoundSeconds = 1.2f;

	private int roundIndex;

	private bool finished;

	/// <summary>Skip was pressed before the fight log came: the result shows as soon as it is in.</summary>
	private bool skipped;

	/// <summary>The fight is watched again from its log (the info board's Watch): its result is the player's side's, with no reward.</summary>
	private bool replay;

	internal override void Show(bool bShow)
	{
	}

	/// <summary>The fight log came (the attack's or a replayed fight's answer): the fight is shown.</summary>
	private void OnResultRecieved(object sender, EventArgs e)
	{
		if (sender is StateHolder)
		{
			// The fight was refused (no health, a hero too weak or too strong, fought within the hour): back to the
			// arena, where the error's dialog shows.
			World.GoBack();
			return;
		}
		Dictionary<string, object> log = sender as Dictionary<string, object>;
		// Any other sender is ignored, and the screen keeps waiting.
		if (log == null)
		{
			return;
		}
		battleLogTable = log;
		useLocalLog = false;
		Reload();
		EnableFinalizeFadeIn = true;
	}

	private void OnFontLoadedFirst(UnityEngine.Object assign, ResourceCallback wd)
	{
		m_battle.Label_Hero.Font = (Font)assign;
	}

	private void OnFontLoadedSecond(UnityEngine.Object assign, ResourceCallback wd)
	{
		m_battle.Label_Opponent.Font = (Font)assign;
	}

	/// <summary>Both heroes take their places and the rounds of the log are played one after another.</summary>
	private void Play()
	{
		roundIndex = 0;
		finished = false;
		m_battle.ButtonSkip.IsEnabled = true;
		animationController = Camera.main.GetComponent<AnimationEventController>();
		StartHero(m_battle.AnimationsGUIHero, new_FightLogRow.Hero_info);
		StartHero(m_battle.AnimationsGUIOpponent, new_FightLogRow.Opponent_info);
		ShowHealth(HeroHealthBefore(new_FightLogRow), new_FightLogRow.Opponent_info.GetHealth());
		if (skipped)
		{
			OpenReward();
			return;
		}
		// Each round shows RoundSeconds after the one before, and the result one more step after
		// the last. With 3 rounds they show at 1.2, 2.4 and 3.6 seconds, and the result at 4.8.
		World.Instance.StartNamedCoroutine("WaitForTime", new ResourceCallback(OnRoundTime, RoundSeconds));
	}

	/// <summary>The hero's health when the fight began: the player's own table has the health after it already.</summary>
	internal static int HeroHealthBefore(BattleLog log)
	{
		if (log.Log.Count == 0)
		{
			return log.Hero_info.GetHealth();
		}
		// This is the health after the first round plus the damage taken in it. For example, 80
		// left and 20 taken gives 100.
		return log.Log[0].HeroHealth + log.Log[0].HeroDamage;
	}

	internal static void StartHero(AnimationsGUI anim, PlayerData hero)
	{
		SpriteAnimationClip clip = AnimationClipHelper.GetClipByUser(hero);
		// Without a clip the element is left as it was and nothing plays.
		if (clip == null)
		{
			return;
		}
		anim.SpriteClip = clip;
		anim.Init(delegate(object sender, EventArgs e)
		{
			anim.Start(0);
		});
	}

	private void ShowHealth(int hero, int opponent)
	{
		m_battle.ProgressBarHero.Value = Percent(hero, new_FightLogRow.Hero_info.GetMaxHealth());
		m_battle.ProgressBarHero.Text = hero.ToString();
		m_battle.ProgressBarOpponent.Value = Percent(opponent, new_FightLogRow.Opponent_info.GetMaxHealth());
		m_battle.ProgressBarOpponent.Text = opponent.ToString();
	}

	internal static float Percent(int value, int max)
	{
		// A max of 0 or less gives 0 instead of dividing by zero. 45 of 60 gives 75, and 130 of
		// 100 is held at 100.
		return max <= 0 ? 0f : Mathf.Clamp(value * 100f / max, 0f, 100f);
	}

	private void OnRoundTime(UnityEngine.Object assign, ResourceCallback wd)
	{
		// A pending timer may fire after the result opened, after the screen was left, or after
		// the log was cleared. It then does nothing, and the chain of rounds ends.
		if (finished || World.GetCurrentScreen() != this || new_FightLogRow == null)
		{
			return;
		}
		if (roundIndex >= new_FightLogRow.Log.Count)
		{
			OpenReward();
			return;
		}
		BattleRound round = new_FightLogRow.Log[roundIndex++];
		ShowHealth(round.HeroHealth, round.OpponentHealth);
		World.Instance.StartNamedCoroutine("WaitForTime", new ResourceCallback(OnRoundTime, RoundSeconds));
	}

	/// <summary>The fight is over (or skipped): the last health, then what it brought, on the debriefing screen.</summary>
	private void OpenReward()
	{
		if (finished)
		{
			return;
		}
		// This is a Skip pressed before the log came. Play opens the result as soon as the log is
		// in.
		if (new_FightLogRow == null)
		{
			skipped = true;
			return;
		}
		// finished is set first, so a timer still pending or a second Skip does nothing more.
		finished = true;
		if (new_FightLogRow.Log.Count > 0)
		{
			BattleRound last = new_FightLogRow.Log[new_FightLogRow.Log.Count - 1];
			ShowHealth(last.HeroHealth, last.OpponentHealth);
		}
		string result = Locale.GetText(new_FightLogRow.HeroWon ? ClientTextId.LBL_SUCCESS : ClientTextId.LBL_BAD_LUCK);
		string reward = string.Empty;
		// A replay shows only the result line, with no gold, shrooms or XP.
		if (!new_FightLogRow.IsReplay)
		{
			reward = "[c:#e9b93dff]" + new_FightLogRow.Gold + " [i:i_gold] [c:#dc66c2ff]" + new_FightLogRow.Shrooms + " [i:i_shroo] [c:#feb7b5ff]" + new_FightLogRow.Experience + " XP";
		}
		// Reward is set before the screen change because BattleDebriefingScreen.Init reads it when
		// it builds the screen.
		BattleDebriefingScreen.Reward = "<v><f><c><t font=font_4;text=" + result + ";><f><c><t text=" + reward + ";><f></v>";
		World.ChangeScreen(ScreenId.battle_debriefing, (ScreenState2)null);
	}

	/// <summary>Lets go of the fighters' pictures and animations.</summary>
	private void DestroyInfo()
	{
		// This keeps any round timer still pending from touching deleted elements.
		finished = true;
		if (m_battle != null)
		{
			m_battle.AnimationsGUIHero.Delete();
			m_battle.AnimationsGUIOpponent.Delete();
			m_battle.AnimationsGUIEffects.Delete();
			m_battle.DrawTextureAnimBg.Delete();
		}
		AnimationCleaner.UnloadAllClips();
	}
}
