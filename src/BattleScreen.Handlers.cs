using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class BattleScreen
{
    /// <summary>
    /// Delay between two rounds; a log of 10 rounds plays in about 12 seconds.
    /// </summary>
    private const float RoundSeconds = 1.2f;

    /// <summary>A quest fight is being shown (set by QuestManager when its log comes).</summary>
    internal static bool isRunning;

    /// <summary>
    /// Set once the result dialog opens; it stops the round timer and keeps ShowResult from opening
    /// a second dialog.
    /// </summary>
    private bool finished;

    /// <summary>Skip was pressed before the fight log came: the result shows as soon as it is in.</summary>
    private bool skipped;

    internal override void Show(bool bShow)
    {
    }

    private void OnHeroLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        m_BattleCanvas.Label_Hero.Font = (Font)assign;
    }

    private void OnOpponentLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        m_BattleCanvas.Label_Opponent.Font = (Font)assign;
    }

    /// <summary>The quest's place: its picture behind the fight, and the camera's controller that can stop animations.</summary>
    private void InitQuestScene()
    {
        // GetComponent gives null when the camera lacks the controller; Skip checks for that.
        m_AnimationController = Camera.main.GetComponent<AnimationEventController>();
        // The background name follows the location, so location 1 gives "quest_bg_1".
        m_BattleCanvas.DrawTextureAnimBg.TextureName = "quest_bg_" + _locationID;
        m_BattleCanvas.ButtonSkip.IsEnabled = true;
    }

    /// <summary>The fight log of the quest came.</summary>
    private void OnFightLogReceived(object sender, EventArgs e)
    {
        // A reply that is not a dictionary is ignored and the fight keeps waiting.
        Dictionary<string, object> log = sender as Dictionary<string, object>;
        if (log == null)
        {
            return;
        }
        battleParams = log;
        ParseFight();
    }

    /// <summary>Reads the fight log (battleParams) and shows the fight.</summary>
    internal void ParseFight()
    {
        // The quest log is never read as a replay, so the reader is built with its default
        // arguments.
        isReplay = false;
        Reload();
        EnableFinalizeFadeIn = true;
    }

    /// <summary>Both fighters take their places; the rounds play one after another.</summary>
    private void StartRounds()
    {
        // Index and finished are reset before the first round is scheduled.
        m_Index = 0;
        finished = false;
        m_OpponentChar = m_BattleLog.Opponent_info;
        BattleReportScreen.StartHero(m_BattleCanvas.AnimationsGUIHero, m_BattleLog.Hero_info);
        BattleReportScreen.StartHero(m_BattleCanvas.AnimationsGUIOpponent, m_OpponentChar);
        ShowHealth(BattleReportScreen.HeroHealthBefore(m_BattleLog), m_OpponentChar.GetHealth());
        // Skip pressed while waiting for the log: the result shows at once and no round plays.
        if (skipped)
        {
            ShowResult();
            return;
        }
        World.Instance.StartNamedCoroutine("WaitForTime", new ResourceCallback(OnRoundTime, RoundSeconds));
    }

    private void ShowHealth(int hero, int opponent)
    {
        m_BattleCanvas.ProgressBarHero.Value = BattleReportScreen.Percent(hero, m_BattleLog.Hero_info.GetMaxHealth());
        m_BattleCanvas.ProgressBarHero.Text = hero.ToString();
        m_BattleCanvas.ProgressBarOpponent.Value = BattleReportScreen.Percent(opponent, m_OpponentChar.GetMaxHealth());
        m_BattleCanvas.ProgressBarOpponent.Text = opponent.ToString();
    }

    /// <summary>
    /// The chain of timers ends when the fight is finished, the screen has changed or the log is
    /// gone, because no new timer is started.
    /// </summary>
    private void OnRoundTime(UnityEngine.Object assign, ResourceCallback wd)
    {
        if (finished || World.GetCurrentScreen() != this || m_BattleLog == null)
        {
            return;
        }
        if (m_Index >= m_BattleLog.Log.Count)
        {
            ShowResult();
            return;
        }
        BattleRound round = m_BattleLog.Log[m_Index++];
        ShowHealth(round.HeroHealth, round.OpponentHealth);
        World.Instance.StartNamedCoroutine("WaitForTime", new ResourceCallback(OnRoundTime, RoundSeconds));
    }

    /// <summary>The quest fight is over: its result (and reward) in a window; closing it returns to the stranger.</summary>
    private void ShowResult()
    {
        // The log is not in yet: the skip is remembered and StartRounds shows the result once the
        // log arrives.
        if (m_BattleLog == null)
        {
            skipped = true;
            return;
        }
        if (finished)
        {
            return;
        }
        finished = true;
        isRunning = false;
        // With an empty log the health bars keep their starting values.
        if (m_BattleLog.Log.Count > 0)
        {
            BattleRound last = m_BattleLog.Log[m_BattleLog.Log.Count - 1];
            ShowHealth(last.HeroHealth, last.OpponentHealth);
        }
        // The result's windows: 102 the quest won (with its loot), 103 lost; this screen draws only those two.
        DialogOptions traits = new DialogOptions();
        traits.WindowId = m_BattleLog.HeroWon ? 102 : 103;
        traits.UseHtmlParams = true;
        traits.HtmlParams = new Dictionary<string, object>();
        traits.HtmlParams.Add("boss_name", m_OpponentChar.GetName());
        // A reward text that is already set wins over the one built from the log.
        traits.HtmlParams.Add("reward", _revardStr != string.Empty ? _revardStr : Loot());
        traits.Host = new DialogCallback(OnResultClosed);
        ScreenBase.OpenDialog(new DialogController(traits));
    }

    /// <summary>What the quest's fight brought, as the news board writes a reward.</summary>
    private string Loot()
    {
        // Keys money1, money2 and experience carry the log's gold, shrooms and experience.
        Dictionary<string, object> reward = new Dictionary<string, object>();
        reward.Add("money1", m_BattleLog.Gold);
        reward.Add("money2", m_BattleLog.Shrooms);
        reward.Add("experience", m_BattleLog.Experience);
        return NewsBoardScreen.GetReward(NotificationCode.INVALID, reward);
    }

    private bool OnResultClosed(object sender, DialogButton bt)
    {
        World.GoBack();
        return true;
    }
}
