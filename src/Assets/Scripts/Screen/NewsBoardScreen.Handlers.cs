using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

// The information board: the hero's arena news, quest news, friends and the ratings (tabs 0..3 of the board window).
internal partial class NewsBoardScreen
{
    internal override void Show(bool bShow)
    {
    }

    private void OnIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        ((Label)wd.m_Params).Content.image = (Texture2D)assign;
    }

    private void OnFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        ((Label)wd.m_Params).Font = (Font)assign;
    }

    /// <summary>The localized name of a building key.</summary>
    private static string GetBuildingName(string key)
    {
        return World.GetLocalizedPlaceName(key);
    }

    /// <summary>The name of an item by its key (item_id): the hero's or the merchant's item of that key.</summary>
    private static string GetItemName(string key)
    {
        foreach (Item item in World.Instance.Player.GetItems(ItemFilter.all))
        {
            if (item.efc == key)
            {
                return item.GetName();
            }
        }
        foreach (Item item in MerchantInventory.cachedItems)
        {
            if (item.efc == key)
            {
                return item.GetName();
            }
        }
        return key;
    }

    /// <summary>The board's tabs: arena news, quests, friends, ratings.</summary>
    private void InitBoardTabs()
    {
        GUIContent[] tabs = new GUIContent[4];
        tabs[0] = new GUIContent(Locale.GetText(ClientTextId.BTN_ARENA));
        tabs[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_OUT_TO_QUEST));
        tabs[2] = new GUIContent(Locale.GetText(ClientTextId.LBL_FRIENDS));
        tabs[3] = new GUIContent(Locale.GetText(ClientTextId.LBL_RATING));
        m_boardWin.WindowEx.ButtonContents = tabs;
        m_boardWin.WindowEx.ClickEvent = OnBoardTabClick;
        m_ratingPanel = new RatingPanel();
        m_ratingPanel.Rect = m_boardWin.DesignRect.ScreenRect;
        m_ratingPanel.WindowEx.ButtonContents = new GUIContent[] { new GUIContent(Locale.GetText(1089)) };
        m_ratingPanel.Button_prev.ClickEvent = OnRatingPrev;
        m_ratingPanel.Button_next.ClickEvent = OnRatingNext;
        rating.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        rating.Rect = m_ratingPanel.DesignRect.ScreenRect;
        preResultSlider.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        Rect page = m_ratingPanel.LabelPage.ScreenRect;
        preResultSlider.Rect = new Rect(page.x, page.yMax, page.width, page.height / 2f);
        myFriendLabel = new Label();
        myFriendLabel.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        myFriendLabel.Rect = new Rect(m_friendWin.DesignRect.ScreenRect.x, m_friendWin.DesignRect.ScreenRect.y, m_friendWin.DesignRect.ScreenRect.width, 30f);
        myFriendLabel.Text = Locale.GetText(ClientTextId.LBL_FRIENDS);
    }

    private void OnBoardTabClick(object sender, ElementEventArgs e)
    {
        _curTab = m_boardWin.WindowEx.GetValue();
        if (_curTab == 3)
        {
            LoadRating();
        }
    }

    /// <summary>What the board shows comes from the server: the player's events, the friends, the rating page.</summary>
    private void LoadBoardData()
    {
        ServerHandler.SendPacketWithHandler(new UserEventsPacket(), OnEventsLoaded);
        ServerHandler.SendPacketWithHandler(new FriendsListPacket(), OnFriendsLoaded);
        if (_curTab == 3)
        {
            LoadRating();
        }
    }

    /// <summary>The events: the fights on the arena tab, the quests on the quest tab.</summary>
    private void OnEventsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_arenaWin == null)
        {
            return;
        }
        m_news = new List<RequestData2>();
        List<RequestData2> quests = new List<RequestData2>();
        foreach (object o in list)
        {
            Dictionary<string, object> entry = (Dictionary<string, object>)o;
            Dictionary<string, object> fields = entry.ContainsKey("event") ? (Dictionary<string, object>)entry["event"] : entry;
            if (!fields.ContainsKey("kind"))
            {
                continue;
            }
            RequestData2 news = new RequestData2();
            news.Request = (NotificationCode)Convert.ToInt32(fields["kind"]);
            news.Fields = fields;
            if (news.Request == NotificationCode.QUEST_SUCCESS || news.Request == NotificationCode.QUEST_FAIL)
            {
                quests.Add(news);
                GetReward(news.Request, fields);
            }
            else
            {
                m_news.Add(news);
            }
        }
        FillNewsList(m_news);
        m_questWin.ScrollGroup.ClearElementList();
        float height = m_questWin.ScrollGroup.ScreenRect.height / 6f;
        for (int i = 0; i < quests.Count; i++)
        {
            HTMLContent content = CreateNewsContent(quests[i]);
            content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            content.Rect = new Rect(0f, height * i, m_questWin.ScrollGroup.ViewRect.width * 0.8f, height);
            content.HtmlText = content._htmlText;
            m_questWin.ScrollGroup.AddElement(content);
            Button watch = CreateWatchButton(quests[i]);
            if (watch != null)
            {
                watch.Rect = new Rect(m_questWin.ScrollGroup.ViewRect.width * 0.8f, height * i, m_questWin.ScrollGroup.ViewRect.width * 0.2f, height * 0.8f);
                watch.ClickEvent = OnNewsButtonClick;
                m_questWin.ScrollGroup.AddElement(watch);
            }
        }
    }

    /// <summary>The player's friends, each with the button that shows his profile.</summary>
    private void OnFriendsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_warnningWin == null)
        {
            return;
        }
        friendDict.Clear();
        m_warnningWin.ScrollGroup.ClearElementList();
        float height = 30f;
        int row = 0;
        foreach (object o in list)
        {
            Dictionary<string, object> friend = o as Dictionary<string, object>;
            if (friend == null || !friend.ContainsKey("id"))
            {
                continue;
            }
            ChatMessage entry = new ChatMessage(friend);
            friendDict[Convert.ToInt32(friend["id"])] = entry.Name;
            HTMLContent content = new HTMLContent();
            content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            content.Rect = new Rect(0f, height * (row + 1), m_warnningWin.ScrollGroup.ViewRect.width, height);
            content.HtmlText = entry.GetTableHtml();
            content.BtnClikEvent = OnFriendClick;
            m_warnningWin.ScrollGroup.AddElement(content);
            row++;
        }
    }

    /// <summary>A friend's button: his profile (PlayerInfoPacket2 with his id).</summary>
    private void OnFriendClick(object sender, ElementEventArgs e)
    {
        ServerHandler.SendPacketWithHandler(new PlayerInfoPacket2(sender), OnProfileLoaded);
    }

    private PlayerData profilePlayer;

    private void OnProfileLoaded(object sender, EventArgs e)
    {
        PlayerData player = sender as PlayerData;
        if (player != null)
        {
            profilePlayer = player;
            ScreenBase.OpenProfile(player, windButtonsPopup1, new DialogCallback(OnProfileButton), true);
        }
    }

    /// <summary>Attack from a profile: the arena with that player picked.</summary>
    private bool OnProfileButton(object sender, DialogButton bt)
    {
        PlayerData player = profilePlayer;
        if (bt == DialogButton.Attack && player != null)
        {
            FindOpponentScreen.SetPendingOpponent(player);
            World.ChangeScreen(ScreenId.arena, new ScreenState2());
        }
        if (bt == DialogButton.Send_Message && player != null)
        {
            Dictionary<string, object> tbl = new Dictionary<string, object>();
            tbl["id"] = int.Parse(player.m_UserID);
            tbl["name"] = player.dwj();
            tbl["is_online"] = true;
            World.ChangeScreen(ScreenId.chat, new ScreenState2(), new ChatMessage(tbl));
        }
        return true;
    }

    /// <summary>The friends tab's button: an invitation to the player whose name is asked for.</summary>
    private void OnFriendsButtonClick(object sender, ElementEventArgs e)
    {
        _curTabFriends = _curTabFriends == 0 ? 1 : 0;
        m_friendWin.WindowEx.SetValue(_curTabFriends);
        if (_curTabFriends == 1)
        {
            ServerHandler.SendPacketWithHandler(new FriendsEventsPacket(), OnFriendsEventsLoaded);
        }
    }

    /// <summary>What the friends did lately.</summary>
    private void OnFriendsEventsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_popWarnning == null)
        {
            return;
        }
        m_popWarnning.ScrollGroup.ClearElementList();
        float height = m_popWarnning.ScrollGroup.ScreenRect.height / 6f;
        int row = 0;
        foreach (object o in list)
        {
            Dictionary<string, object> entry = (Dictionary<string, object>)o;
            Dictionary<string, object> fields = entry.ContainsKey("event") ? (Dictionary<string, object>)entry["event"] : entry;
            if (!fields.ContainsKey("kind"))
            {
                continue;
            }
            RequestData2 news = new RequestData2();
            news.Request = (NotificationCode)Convert.ToInt32(fields["kind"]);
            news.Fields = fields;
            HTMLContent content = CreateNewsContent(news);
            content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            content.Rect = new Rect(0f, height * row, m_popWarnning.ScrollGroup.ViewRect.width, height);
            content.HtmlText = content._htmlText;
            m_popWarnning.ScrollGroup.AddElement(content);
            row++;
        }
    }

    /// <summary>A news' Watch button: the fight (arena:id) or the quest fight (quest:id:location) again.</summary>
    private void OnNewsButtonClick(object sender, ElementEventArgs e)
    {
        string[] parts = ((ElementBase)sender).ElementName.Split(':');
        switch (parts[0])
        {
        case "arena":
            RequestState state = new RequestState();
            state.Request = new PacketGetFightLog(parts[1]);
            Packet.ScreenToSend = ScreenId.inf_board;
            World.ChangeScreen(ScreenId.battlefield, new ScreenState2(), state);
            break;
        case "quest":
            QuestManager.SetQuestBattle(parts[1], parts.Length > 2 ? parts[2] : "1");
            break;
        case "gift":
            LoadBoardData();
            break;
        }
    }

    /// <summary>The player's data changed (new events): the board is read again.</summary>
    private void OnDataChanged(object sender, EventArgs e)
    {
        LoadBoardData();
    }

    /// <summary>The rating page (by wins, for the period shown).</summary>
    private void LoadRating()
    {
        if (updatingRatingTable)
        {
            return;
        }
        updatingRatingTable = true;
        lockRating = true;
        ServerHandler.SendPacketWithHandler(new RatingByWinsPacket(myRatingCurrent, currentRatingPage), OnRatingLoaded);
    }

    /// <summary>The rating rows: place, name, level, wins (as the server sends them, in order).</summary>
    private void OnRatingLoaded(object sender, EventArgs e)
    {
        updatingRatingTable = false;
        lockRating = false;
        ArrayList list = sender as ArrayList;
        if (list == null || m_ratingPanel == null)
        {
            return;
        }
        List<string[]> table = new List<string[]>();
        foreach (object o in list)
        {
            Dictionary<string, object> row = o as Dictionary<string, object>;
            if (row == null)
            {
                continue;
            }
            List<string> cells = new List<string>();
            foreach (KeyValuePair<string, object> cell in row)
            {
                cells.Add(cell.Value == null ? string.Empty : cell.Value.ToString());
            }
            table.Add(cells.ToArray());
        }
        rating.ContentTable = table;
        rating.RecalcArrayContent();
        rating.CalcContentHeigth();
        globalMaxPages = table.Count >= 10 ? currentRatingPage + 2 : currentRatingPage + 1;
        m_ratingPanel.LabelPage.Text = (currentRatingPage + 1) + " / " + globalMaxPages;
        m_ratingPanel.Button_prev.IsEnabled = currentRatingPage > 0;
        m_ratingPanel.Button_next.IsEnabled = currentRatingPage + 1 < globalMaxPages;
        preResultSlider.MaxValue = Mathf.Max(0, globalMaxPages - 1);
        preResultSlider.Value = currentRatingPage;
    }

    private void OnRatingPrev(object sender, ElementEventArgs e)
    {
        if (currentRatingPage > 0)
        {
            currentRatingPage--;
            LoadRating();
        }
    }

    private void OnRatingNext(object sender, ElementEventArgs e)
    {
        if (currentRatingPage + 1 < globalMaxPages)
        {
            currentRatingPage++;
            LoadRating();
        }
    }
}
