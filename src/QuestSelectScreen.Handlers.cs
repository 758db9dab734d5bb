/*
 * Shows the stranger's quests one at a time and starts the chosen one. LoadQuestsList plays the
 * stranger's animation and asks the server. The reply becomes two lists kept index for index, the
 * parsed quests and the raw tables in questTables, and the view resets to the first quest.
 * ShowQuests draws the quest at shownQuest and sets selectedQuest from its table, while Prev and
 * Next only move that index. Start checks energy locally, and its reply moves to the quest screen
 * once the quest timer runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class QuestSelectScreen
{
    /// <summary>The quest shown (index in quests).</summary>
    private int shownQuest;

    /// <summary>
    /// Same order as quests: ShowQuests reads both with one index to get the shown quest's id.
    /// </summary>
    private ArrayList questTables = new ArrayList();

    internal override void Show(bool bShow)
    {
    }

    /// <summary>Asks the stranger for his quests (TavernQuestsPacket); the answer fills the list.</summary>
    private void LoadQuestsList(object sender, EventArgs e)
    {
        m_strangerAnimation = AnimationStarter.Play(m_StrangerCanvas.AnimationsGUI_stranger, "tavern_stranger");
        ServerHandler.SendPacketWithHandler(new TavernQuestsPacket(), OnQuestsLoaded);
    }

    private void OnQuestsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_StrangerCanvas == null)
        {
            return;
        }
        quests.Clear();
        questTables = list;
        foreach (object o in list)
        {
            quests.Add(QuestManager.ParseQuest((Dictionary<string, object>)o));
        }
        shownQuest = 0;
        ShowQuests();
    }

    /// <summary>The shown quest: name, place, what it brings, how long it takes and the energy it needs.</summary>
    private void ShowQuests()
    {
        if (quests.Count == 0)
        {
            m_StrangerCanvas.Label.Text = string.Empty;
            m_StrangerCanvas.Label_1.Text = string.Empty;
            m_StrangerCanvas.HTMLContent_Quest_Descr.HtmlText = string.Empty;
            m_StrangerCanvas.HTMLContent_QuestCostInfo.HtmlText = string.Empty;
            return;
        }
        // Keeps the index inside the list; for example, 6 with 5 quests becomes 4.
        shownQuest = Mathf.Clamp(shownQuest, 0, quests.Count - 1);
        FightData quest = quests[shownQuest];
        Dictionary<string, object> table = (Dictionary<string, object>)questTables[shownQuest];
        // Without an id in the table, the index itself is used.
        selectedQuest = table.ContainsKey("id") ? Convert.ToInt32(table["id"]) : shownQuest;
        m_StrangerCanvas.Label.Text = quest.quest_name;
        m_StrangerCanvas.Label_1.Text = quest.QuestLocation_txt;
        m_StrangerCanvas.HTMLContent_Quest_Descr.HtmlText = "<v><f><l><t text=" + quest.quest_description + ";><f></v>";
        string reward = string.Empty;
        if (quest.gold > 0)
        {
            // Each reward part is added only when it is positive: gold 50 and exp 10 give a gold
            // part and an XP part, with no shroom part.
            reward += "[c:#e9b93dff]" + quest.gold + " [i:i_gold] ";
        }
        if (quest.shrooms > 0)
        {
            reward += "[c:#dc66c2ff]" + quest.shrooms + " [i:i_shroo] ";
        }
        if (quest.exp > 0)
        {
            reward += "[c:#feb7b5ff]" + quest.exp + " XP ";
        }
        // The duration in seconds goes through TimeSpan, so 3600 prints as 01:00:00; the energy
        // cost follows it.
        m_StrangerCanvas.HTMLContent_QuestCostInfo.HtmlText = "<h><f><t text=" + reward + " [c:#ffffffff]" + new TimeSpan(0, 0, quest.quest_duration) + " [c:#feb7b5ff]" + quest.energy_cost + ";><f></h>";
        SetQuestButtonsEnabledState(true);
    }

    private void SetQuestButtonsEnabledState(bool enabled)
    {
        if (m_StrangerCanvas == null)
        {
            return;
        }
        // While a reply is awaited, every button stays off whatever the caller asks.
        enabled = enabled && !m_waitingForResponse;
        m_StrangerCanvas.ButtonColored_Start.IsEnabled = enabled;
        // Prev needs a quest before the shown one and Next one after it; with a single quest, both
        // are off.
        m_StrangerCanvas.ButtonColored_Prev.IsEnabled = enabled && shownQuest > 0;
        m_StrangerCanvas.ButtonColored_Next.IsEnabled = enabled && shownQuest < quests.Count - 1;
    }

    private void OnNextClicked(object sender, ElementEventArgs e)
    {
        if (shownQuest < quests.Count - 1)
        {
            shownQuest++;
            ShowQuests();
        }
    }

    private void OnPrevClicked(object sender, ElementEventArgs e)
    {
        if (shownQuest > 0)
        {
            shownQuest--;
            ShowQuests();
        }
    }

    private void OnStartClicked(object sender, ElementEventArgs e)
    {
        if (quests.Count == 0)
        {
            return;
        }
        // With too little energy, Start is never reached and the dialog opens instead.
        if (m_Char.GetEnergy() < quests[shownQuest].energy_cost)
        {
            // the game's not-enough-energy window (as for the server's 14001), with the way to the bartender's ale
            ScreenBase.OpenDialogWindow(35);
            return;
        }
        Start();
    }

    /// <summary>The quest started: the hero is out (the quest screen shows when the timer runs).</summary>
    private void OnQuestStartReply(object sender, EventArgs e)
    {
        m_waitingForResponse = false;
        if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
        {
            World.ChangeScreen(ScreenId.quest, new ScreenState2());
            return;
        }
        // No quest timer means the start did not take; the buttons come back only if there are
        // quests.
        SetQuestButtonsEnabledState(quests.Count > 0);
    }
}
