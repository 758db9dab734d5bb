/*
 * Handles the guild screen's tabs, member list and guild chat. Each Show method selects its tab in
 * the canvas's WindowEx and builds that tab's content canvas on first use at the canvas
 * DesignRect; TabSelected maps the window's tab index back to a GuildTab. Member rows,
 * dictionaries from the server, are kept in m_members and feed both the structure table and the
 * chat panel's content cache. Chat messages arrive through OnChatMessages, which filters them
 * against that cache and adds each one once. The found-a-guild dialog checks the name length and
 * the price before sending the request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class GuildScreen
{
    private const int GuildPrice = 10;

    /// <summary>
    /// Starts empty, so the structure table is empty until the first member list arrives; each
    /// result replaces the whole list.
    /// </summary>
    private ArrayList m_members = new ArrayList();

    internal override void Show(bool bShow)
    {
    }

    /// <summary>A tab of the guild window: structure, chat, war, requests.</summary>
    private void TabSelected(object sender, ElementEventArgs e)
    {
        // Tab buttons count from 0 and GuildTab from 1: the third tab, index 2, becomes GuildTab
        // value 3.
        Tab = (GuildTab)(m_guildCanvas.WindowEx.GetValue() + 1);
    }

    /// <summary>The guild's members, read again every few minutes.</summary>
    private void ShowDetailsStructure()
    {
        m_guildCanvas.WindowEx.SetValue(0);
        if (m_structure == null)
        {
            m_structure = new GuildStructureCanvas();
            m_structure.Rect = m_guildCanvas.DesignRect.ScreenRect;
        }
        ShowMembers();
        // Resets the member-list timer and asks for a refresh only when the character belongs to a
        // guild (id above 0).
        m_curUpdateMemberListTimer = -TIME_MEMBERS_UPDATE;
        m_bIsNeedToUpdateMembersList = m_Char.GetGuildId() > 0;
    }

    private void ShowMembers()
    {
        if (m_structure == null)
        {
            return;
        }
        string rows = string.Empty;
        foreach (object o in m_members)
        {
            ChatMessage member = new ChatMessage((Dictionary<string, object>)o);
            rows += member.GetTableHtml();
        }
        // With no members the content is just "<v><f></v>".
        m_structure.HTMLContent.HtmlText = "<v>" + rows + "<f></v>";
    }

    /// <summary>
    /// Holds time|sender|text keys of messages already added, so a message that comes again in a
    /// later reply is skipped.
    /// </summary>
    private HashSet<string> m_shownMessages = new HashSet<string>();

    /// <summary>The guild chat: what the members said (the chat's messages from the players of the side list), a field to
    /// write to them; a member's button writes to him alone (MessageDialog).</summary>
    private void ShowChat()
    {
        m_guildCanvas.WindowEx.SetValue(1);
        if (m_chat == null)
        {
            // The static cache is replaced only when the panel is first built; OnMemberClick and
            // OnChatMessages read it to know who is a member.
            ChatPanel.contentCache = new Dictionary<string, ChatMessage>();
            m_chat = new ChatPanel(m_guildCanvas.DesignRect.ScreenRect, null, new ElementBase.ClickEventDelegate(OnChatRefresh));
            m_chat.chatView.ButtonColored.ClickEvent = OnChatSend;
            m_chat.chatView.TextField.MaxLength = ChatPanel.LargeLimit;
            m_chat.clickHandler = OnMemberClick;
        }
        foreach (object o in m_members)
        {
            m_chat.UpsertContent(new ChatMessage((Dictionary<string, object>)o));
        }
        // An empty post; its reply reaches OnChatMessages as a list of messages.
        PostChat(string.Empty);
    }

    private void OnChatRefresh(object sender, ElementEventArgs e)
    {
        m_curUpdateMemberListTimer = -TIME_MEMBERS_UPDATE;
        m_bIsNeedToUpdateMembersList = m_Char.GetGuildId() > 0;
        if (m_chat != null)
        {
            PostChat(string.Empty);
        }
    }

    private void PostChat(string message)
    {
        ServerHandler.SendPacketWithHandler(new PostChatMessageRequest(0, string.Empty, message, 0, false, false), OnChatMessages);
    }

    /// <summary>The message written, made safe and cut to the chat's length; an empty one is not sent.</summary>
    private void OnChatSend(object sender, ElementEventArgs e)
    {
        string text = MessageDialog.SanitizeMessage(m_chat.chatView.TextField.Value, ChatPanel.LargeLimit).Trim();
        if (text == string.Empty)
        {
            return;
        }
        // The field is cleared before sending, once the text is known to be non-empty.
        m_chat.chatView.TextField.Value = string.Empty;
        PostChat(text);
    }

    private void OnMemberClick(object sender, ElementEventArgs e)
    {
        string id = sender.ToString();
        // The sender's text is the member id; the player's own id and ids not in the cache open
        // nothing.
        if (id != m_Char.m_UserID && ChatPanel.contentCache != null && ChatPanel.contentCache.ContainsKey(id))
        {
            new MessageDialog(int.Parse(id), ChatPanel.contentCache[id].Name, 0, OnChatMessages, true);
        }
    }

    /// <summary>The chat's page, newest first: what the members said to all or to another member, not shown yet, goes on top, oldest first.</summary>
    private void OnChatMessages(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_chat == null || ChatPanel.contentCache == null)
        {
            return;
        }
        // Walked from the end of the list to its start, so the last entry is added first.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            Dictionary<string, object> msg = (Dictionary<string, object>)list[i];
            string from = msg["id_from"].ToString();
            string to = msg["id_to"].ToString();
            // Skipped: senders not in the member cache, messages to a non-member (id_to other than
            // 0), and repeats; because of short-circuiting, only messages that pass the first two
            // tests are recorded in m_shownMessages.
            if (!ChatPanel.contentCache.ContainsKey(from) || (to != "0" && !ChatPanel.contentCache.ContainsKey(to)) || !m_shownMessages.Add(msg["time"] + "|" + from + "|" + msg["message"]))
            {
                continue;
            }
            // is_new is optional in a message and counts as false when absent.
            m_chat.AddMessage(ChatScreen.messages, msg["time"].ToString(), msg["name_from"].ToString(), Convert.ToInt32(msg["id_from"]), msg["name_to"].ToString(), Convert.ToInt32(msg["id_to"]),
                msg["message"].ToString(), BattleSide.Player, from == m_Char.m_UserID, msg.ContainsKey("is_new") && (bool)msg["is_new"], false);
        }
    }

    /// <summary>The war tab: the war window with its battle set-up.</summary>
    private void ShowDetailsWar()
    {
        m_guildCanvas.WindowEx.SetValue(2);
        if (m_detailsWar == null)
        {
            m_detailsWar = new GuildWarCanvas();
            m_detailsWar.Rect = m_guildCanvas.DesignRect.ScreenRect;
        }
        Configuration = GuildWarView.battle;
    }

    /// <summary>The requests tab: not open yet in the game.</summary>
    private void ShowDetailsEdit()
    {
        m_guildCanvas.WindowEx.SetValue(3);
        ShowComingSoon();
    }

    private void ShowConfigBattle()
    {
        if (m_battleConfig == null)
        {
            m_battleConfig = new GuildWarBattleCanvas();
            // Needs m_detailsWar, made by ShowDetailsWar, since the battle canvas is placed at its
            // DesignRect.
            m_battleConfig.Rect = m_detailsWar.DesignRect.ScreenRect;
        }
    }

    private void ShowConfigStatus()
    {
        ShowComingSoon();
    }

    private void ShowConfiguration()
    {
        ShowComingSoon();
    }

    private static void ShowComingSoon()
    {
        World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_GUILD), Locale.GetText(ClientTextId.DLG_GUILD_COMING_SOON), SoundKind.ui_message);
    }

    /// <summary>The members of the guild came (id, name, is_online each).</summary>
    private void OnGetGuildMembersListResult(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null)
        {
            return;
        }
        m_members = list;
        ShowMembers();
        if (m_chat != null)
        {
            foreach (object o in list)
            {
                m_chat.UpsertContent(new ChatMessage((Dictionary<string, object>)o));
            }
        }
        m_bIsNeedToUpdateMembersList = true;
    }

    /// <summary>The found-a-guild window (the player has none): Ok founds it with the name written, for 10 shrooms.</summary>
    private bool OnCloseMSGGuildPriceBox(object sender, DialogButton bt)
    {
        if (bt != DialogButton.Ok)
        {
            World.GoBack();
            return true;
        }
        string name = m_guildName.Value.Trim();
        // A name outside MIN_NAME_LENGTH to MAX_NAME_LENGTH returns false and nothing is sent.
        if (name.Length < MIN_NAME_LENGTH || name.Length > MAX_NAME_LENGTH)
        {
            return false;
        }
        // With 9 mushrooms against the price of 10, the player gets the not-enough notice with
        // Dealer and Back buttons instead.
        if (m_Char.GetMushrooms() < GuildPrice)
        {
            string title = Locale.GetText(ClientTextId.LBL_NOT_ENOUGH_SHROOMS);
            World.ShowDialog("ib_notice", title, title, new ArrayList { DialogButton.Dealer, DialogButton.Back }, SoundKind.ui_negative);
            return true;
        }
        ServerHandler.SendPacketWithHandler(new GuildListPacket(name), OnChatRefreshFromServer);
        return true;
    }

    private void OnChatRefreshFromServer(object sender, EventArgs e)
    {
        // Adapts the server callback to the click handler, which uses neither argument.
        OnChatRefresh(null, null);
    }
}
