/*
 * Turns server quest dictionaries into FightData and drives the display of a quest battle. One
 * SetQuestBattle overload stores the raw dictionary and the reward kind in static fields, then
 * forwards the fight log id and location as strings to the other overload. That overload parses
 * them, sends a fight log request and registers ShowQuestBattle as the handler. The handler reads
 * the same statics, so it sees the values from the latest call. It then fills the battle
 * parameters, switches screen, attaches any matching reward text and parses the fight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestManager
{
    private static int locationId;
    private static int fightLogId;
    private static int rewardKind;
    private static Dictionary<string, object> questData;

    public QuestManager()
    {
    }

    static QuestManager()
    {
        // locationId starts at 1, matching the default location string in SetQuestBattle; the
        // other statics start at 0 or null.
        QuestManager.locationId = 1;
    }

    public static FightData ParseQuest(Dictionary<string, object> dic)
    {
        FightData result;
        {
            FightData quest = new FightData();
            // quest_name, quest_duration, energy_cost, quest_location and location are required. A
            // missing key throws KeyNotFoundException, and a value of another type fails the cast.
            quest.quest_name = (string)dic["quest_name"];
            // Line breaks become spaces, and each double-space pass halves runs of spaces. For
            // example, "a\r\n\r\nb" becomes "a  b" and then "a b", while a run of five spaces
            // still leaves two.
            quest.quest_name = quest.quest_name.Replace("\r\n", " ").Replace("  ", " ").Replace("\n", " ").Replace("  ", " ");
            {
                if (dic.ContainsKey("quest_description"))
                {
                    quest.quest_description = (string)dic["quest_description"];
                    quest.quest_description = quest.quest_description.Replace("\r\n", " ").Replace("  ", " ").Replace("\n", " ").Replace("  ", " ");
                }

                quest.quest_duration = (int)dic["quest_duration"];
                quest.energy_cost = (int)dic["energy_cost"];
                quest.QuestLocation_txt = (string)dic["quest_location"];
                quest.location = (int)dic["location"];
                {
                    // When an optional skip-price or award key is absent, the matching FightData
                    // field keeps its default.
                    if (dic.ContainsKey("skip_price"))
                    {
                        quest.skip_price = (int)dic["skip_price"];
                    }
                }
                {
                    if (dic.ContainsKey("award_gold"))
                    {
                        quest.gold = (int)dic["award_gold"];
                    }
                }
                {
                    if (dic.ContainsKey("award_shrooms"))
                    {
                        quest.shrooms = (int)dic["award_shrooms"];
                    }
                }
                {
                    if (dic.ContainsKey("award_experience"))
                    {
                        quest.exp = (int)dic["award_experience"];
                    }
                }
                {
                    if (dic.ContainsKey("award_minions"))
                    {
                        quest.minions = (int)dic["award_minions"];
                    }
                }
                {
                    if (dic.ContainsKey("award_jettons"))
                    {
                        quest.money4 = (int)dic["award_jettons"];
                    }
                }
                quest.bgmusic = GetBgMusic(quest.location);
                result = quest;
            }
        }
        return result;
    }

    public static void SetQuestBattle(Dictionary<string, object> dic)
    {
        QuestManager.questData = dic;
        // When a key is missing, the defaults apply: fight log id "0", which still parses and
        // sends a request for log 0, and location "1".
        string text = "0";
        string text2 = "1";
        {
            if (dic.ContainsKey("fight_log_id"))
            {
                text = dic["fight_log_id"].ToString();
            }

            if (dic.ContainsKey("location"))
            {
                text2 = ((int)dic["location"]).ToString();
            }

            if (dic.ContainsKey("kind"))
            {
                // Without a kind key, rewardKind keeps the value from an earlier call.
                QuestManager.rewardKind = (int)dic["kind"];
            }

            QuestManager.SetQuestBattle(text, text2);
        }
    }

    public static void SetQuestBattle(string id, string locID)
    {
        int num = 0;
        // This runs before the id check, so locationId changes even when the id is rejected. An
        // unparsable location sets it to 0.
        int.TryParse(locID, out QuestManager.locationId);
        {
            if (!int.TryParse(id, out num))
            {
                return;
            }
        }
        Packet.ScreenToSend = ScreenId.inf_board;
        Packet packet = new PacketGetFightLog(num.ToString());
        QuestManager.fightLogId = num;
        ServerHandler.SendPacketWithHandler(packet, new EventHandler(QuestManager.ShowQuestBattle));
    }

    public static void ShowQuestBattle(object sender, EventArgs e)
    {
        // The previous parameters dictionary is emptied, not just replaced, which also empties it
        // for anything else still holding it.
        if (BattleScreen.battleParams != null)
        {
            BattleScreen.battleParams.Clear();
        }

        BattleScreen.battleParams = (Dictionary<string, object>)sender;
        BattleScreen.isRunning = true;
        BattleScreen._locationID = QuestManager.locationId;
        World.ChangeScreen(ScreenId.battlefield_quest, new ScreenState2(ScreenId.suspicious_stranger), null);
        ScreenBase currentScreen = World.GetCurrentScreen();
        // After ChangeScreen, the current screen must be a BattleScreen, or this cast throws
        // InvalidCastException.
        BattleScreen quest = (BattleScreen)currentScreen;
        NewsBoardScreen.questRewardDic = new Dictionary<int, string>();
        NewsBoardScreen.GetReward((NotificationCode)QuestManager.rewardKind, QuestManager.questData);
        Dictionary<int, string> questRewardDic = NewsBoardScreen.questRewardDic;
        {
            if (questRewardDic.ContainsKey(QuestManager.fightLogId))
            {
                quest._revardStr = questRewardDic[QuestManager.fightLogId];
            }

            quest.ParseFight();
        }
    }

    public static string GetBgMusic(int LocationID)
    {
        string result;
        switch (LocationID)
        {
            case 1:
                result = "track_game_merchant";
                break;
            case 8:
                result = "track_game_merchant";
                break;
            default:
                result = "track_game_quest";
                break;
        }
        return result;
    }
}
