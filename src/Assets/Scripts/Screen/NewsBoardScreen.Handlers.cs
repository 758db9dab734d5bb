/*
 * Fills the board's windows from server answers. Each request goes through
 * ServerHandler.SendPacketWithHandler, and each list handler clears and rebuilds one scroll group,
 * returning early if the answer is not a list or the window is missing. LoadBoardData asks for the
 * hero's events and the friend list; tabs 1 and 3 and the friends' news page ask for their own
 * data each time they are picked. Row buttons carry what they act on: news rows put
 * colon-separated parts in ElementName, friend rows hand their id to OnFriendClick, and dialogs
 * receive that id as their sender. The friend rows, the last opened profile and the rating kind,
 * page and period stay in fields between a request and its answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

// The information board: the hero's own news (fights, quests, guard... each fight or quest with its Watch button),
// the game's news, the friends (their list and their news) and the ratings (tabs 0..3 of the board window).
internal partial class NewsBoardScreen
{
    /// <summary>The rating shown: 0 by level, 1 by wins, 2 by gold (the rating panel's tabs).</summary>
    private int ratingKind;

    /// <summary>
    /// The text field of the add-friend dialog; a new one is made each time the dialog opens, and
    /// OnAddFriendButton reads it.
    /// </summary>
    private TextField friendName;

    /// <summary>
    /// The last profile loaded; OnProfileButton acts on this player whatever dialog sent the
    /// button.
    /// </summary>
    private PlayerData profilePlayer;

    /// <summary>
    /// The friend-list row of the last friend clicked, or null if that id is not in friendRows. It
    /// decides whether the profile offers Reject.
    /// </summary>
    private Dictionary<string, object> profileRow;

    /// <summary>
    /// The friend rows in list order, rebuilt on every friends answer and searched by id when a
    /// friend is clicked.
    /// </summary>
    private List<Dictionary<string, object>> friendRows = new List<Dictionary<string, object>>();

    /// <summary>
    /// Empty: the board does not react to being shown or hidden.
    /// </summary>
    internal override void Show(bool bShow)
    {
    }

    /// <summary>
    /// The Label to fill travels in the callback's m_Params.
    /// </summary>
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
        // Building keys are looked up the same way as place names.
        return World.GetLocalizedPlaceName(key);
    }

    /// <summary>The name of an item by its key (item_id): the hero's or the merchant's item of that key.</summary>
    private static string GetItemName(string key)
    {
        // The hero's items are searched first, then the merchant's cached items; with no match,
        // the key itself is returned.
        foreach (Item item in World.Instance.Player.GetItems(ItemFilter.all))
        {
            if (item.itemId == key)
            {
                return item.GetName();
            }
        }
        foreach (Item item in MerchantInventory.cachedItems)
        {
            if (item.itemId == key)
            {
                return item.GetName();
            }
        }
        return key;
    }

    /// <summary>The board's tabs: the hero's news, the game's news, friends, ratings.</summary>
    private void InitBoardTabs()
    {
        GUIContent[] tabs = new GUIContent[4];
        // Tab 0, labelled with the arena text, is the hero's own news.
        tabs[0] = new GUIContent(Locale.GetText(ClientTextId.BTN_ARENA));
        tabs[1] = new GUIContent(Locale.GetText(ClientTextId.LBL_NEWS));
        tabs[2] = new GUIContent(Locale.GetText(ClientTextId.LBL_FRIENDS));
        tabs[3] = new GUIContent(Locale.GetText(ClientTextId.LBL_RATING));
        m_boardWin.WindowEx.ButtonContents = tabs;
        m_boardWin.WindowEx.ClickEvent = OnBoardTabClick;
        m_friendWin.WindowEx.ButtonContents = new GUIContent[] { new GUIContent(Locale.GetText(ClientTextId.LBL_FRIENDS)), new GUIContent(Locale.GetText(ClientTextId.LBL_NEWS)) };
        m_friendWin.WindowEx.ClickEvent = OnFriendsTabClick;
        m_warnningWin.ScrollGroup.ViewRect = new Rect(0f, 0f, m_warnningWin.ScrollGroup.ScreenRect.width - 10f, 100f);
        m_popWarnning.ScrollGroup.ViewRect = new Rect(0f, 0f, m_popWarnning.ScrollGroup.ScreenRect.width - 10f, 100f);
        m_ratingPanel = new RatingPanel();
        m_ratingPanel.Rect = m_boardWin.DesignRect.ScreenRect;
        m_ratingPanel.WindowEx.ButtonContents = new GUIContent[] { new GUIContent(Locale.GetText(ClientTextId.LBL_INF_RATING_LEVEL)), new GUIContent(Locale.GetText(ClientTextId.LBL_INF_RATING_WINS)), new GUIContent(Locale.GetText(ClientTextId.LBL_INF_RATING_GOLD)) };
        m_ratingPanel.WindowEx.ClickEvent = OnRatingTabClick;
        m_ratingPanel.Button_prev.ClickEvent = OnRatingPrev;
        m_ratingPanel.Button_next.ClickEvent = OnRatingNext;
        m_ratingPanel.Button_day.ClickEvent = OnRatingPeriod;
        m_ratingPanel.Button_week.ClickEvent = OnRatingPeriod;
        m_ratingPanel.Button_month.ClickEvent = OnRatingPeriod;
        rating.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        rating.Rect = m_ratingPanel.DesignRect.ScreenRect;
        preResultSlider.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        Rect page = m_ratingPanel.LabelPage.ScreenRect;
        // The page slider sits just under the page label, at the label's width and half its
        // height.
        preResultSlider.Rect = new Rect(page.x, page.yMax, page.width, page.height / 2f);
        myFriendLabel = new Label();
        myFriendLabel.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        myFriendLabel.Rect = new Rect(m_friendWin.DesignRect.ScreenRect.x, m_friendWin.DesignRect.ScreenRect.y, m_friendWin.DesignRect.ScreenRect.width, 30f);
        myFriendLabel.Text = Locale.GetText(ClientTextId.LBL_FRIENDS);
    }

    private void OnBoardTabClick(object sender, ElementEventArgs e)
    {
        _curTab = m_boardWin.WindowEx.GetValue();
        // Tabs 1 and 3 fetch their data each time they are picked; tabs 0 and 2 show what
        // LoadBoardData already brought.
        if (_curTab == 1)
        {
            ServerHandler.SendPacketWithHandler(new NewsListPacket(), OnNewsListLoaded);
        }
        if (_curTab == 3)
        {
            LoadRating();
        }
    }

    /// <summary>What the board shows comes from the server: the player's events, the friends, the rating page.</summary>
    private void LoadBoardData()
    {
        ServerHandler.SendPacketWithHandler(new UserEventsPacket(), OnEventsLoaded);
        LoadFriends();
        // The rating is asked for only while its tab is open.
        if (_curTab == 3)
        {
            LoadRating();
        }
    }

    private void LoadFriends()
    {
        ServerHandler.SendPacketWithHandler(new FriendsListPacket(), OnFriendsLoaded);
    }

    /// <summary>The hero's events, newest first; fights and quests carry their Watch buttons.</summary>
    private void OnEventsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        // An answer that is not a list, or one arriving without the arena window, is ignored.
        if (list == null || m_arenaWin == null)
        {
            return;
        }
        // m_news is replaced, not extended; OnNewsButtonClick searches this list for a quest's
        // fight.
        m_news = new List<NotificationData>();
        foreach (object o in list)
        {
            NotificationData news = ReadEvent(o);
            if (news != null)
            {
                m_news.Add(news);
            }
        }
        FillNewsList(m_news);
    }

    /// <summary>One event of the list (the fields themselves or under "event"); null for one with no kind.</summary>
    private static NotificationData ReadEvent(object o)
    {
        Dictionary<string, object> entry = (Dictionary<string, object>)o;
        // Accepts both {"event":{"kind":..}} and {"kind":..}; in either case Fields holds the
        // dictionary that contains "kind".
        Dictionary<string, object> fields = entry.ContainsKey("event") ? (Dictionary<string, object>)entry["event"] : entry;
        if (!fields.ContainsKey("kind"))
        {
            return null;
        }
        NotificationData news = new NotificationData();
        news.Request = (NotificationCode)Convert.ToInt32(fields["kind"]);
        news.Fields = fields;
        return news;
    }

    /// <summary>The game's news, newest first: the date, the caption and the button that opens it (news/get_news/).</summary>
    private void OnNewsListLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_questWin == null)
        {
            return;
        }
        m_questWin.ScrollGroup.ClearElementList();
        float width = m_questWin.ScrollGroup.ViewRect.width;
        // Each row is a sixth of the visible height, so six rows fit before scrolling.
        float height = m_questWin.ScrollGroup.ScreenRect.height / 6f;
        int row = 0;
        foreach (object o in list)
        {
            Dictionary<string, object> news = (Dictionary<string, object>)o;
            float y = height * row;
            Label back = new Label();
            back.Style = StyleSkinManager.GetStyle("LabelWinBackGround", back.Style);
            back.Rect = new Rect(0f, y, width, height);
            m_questWin.ScrollGroup.AddElement(back);
            Label date = new Label();
            // created_at is read as Unix time and shown as day/month/year hours:minutes; a missing
            // value leaves the date empty.
            date.Content.text = news.ContainsKey("created_at") ? string.Format("{0:dd/MM/yyyy HH:mm}", Utility.GetDateTimeFromUnixTime((uint)Convert.ToInt32(news["created_at"]))) : string.Empty;
            // Columns take 18%, 62% and 20% of the width: at a width of 500, the date gets 0–90,
            // the caption 90–400 and the button 400–500.
            date.Rect = new Rect(0f, y, width * 0.18f, height);
            m_questWin.ScrollGroup.AddElement(date);
            HTMLContent caption = new HTMLContent();
            caption.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            caption.UseGroup = true;
            caption.Rect = new Rect(width * 0.18f, y, width * 0.62f, height);
            // Unread news ("is_new" true) gets a green point in front of its caption.
            caption.HtmlText = "<v width=100%><f><l><t text=" + (news.ContainsKey("is_new") && (bool)news["is_new"] ? "[i:green_point] " : string.Empty) + news["caption"] + "><f></v>";
            m_questWin.ScrollGroup.AddElement(caption);
            Button open = new Button();
            // OnNewsButtonClick splits this name on ':' to get the news id.
            open.ElementName = "news:" + news["id"];
            open.Text = Locale.GetText(ClientTextId.BTN_DETAILS);
            open.Rect = new Rect(width * 0.8f, y + height * 0.1f, width * 0.2f, height * 0.8f);
            open.ClickEvent = OnNewsButtonClick;
            m_questWin.ScrollGroup.AddElement(open);
            row++;
        }
    }

    /// <summary>The friends tab's two pages: the friends, and what they did lately.</summary>
    private void OnFriendsTabClick(object sender, ElementEventArgs e)
    {
        _curTabFriends = m_friendWin.WindowEx.GetValue();
        // The friends' news is fetched again each time page 1 opens.
        if (_curTabFriends == 1)
        {
            ServerHandler.SendPacketWithHandler(new FriendsEventsPacket(), OnFriendsEventsLoaded);
        }
    }

    /// <summary>The friends, the requests to the player and his own requests, each with the button that opens it. Their
    /// news page opens once there is a friend.</summary>
    private void OnFriendsLoaded(object sender, EventArgs e)
    {
        ArrayList list = sender as ArrayList;
        if (list == null || m_warnningWin == null)
        {
            return;
        }
        friendDict.Clear();
        friendRows.Clear();
        m_warnningWin.ScrollGroup.ClearElementList();
        float height = 30f;
        bool anyFriend = false;
        foreach (object o in list)
        {
            Dictionary<string, object> friend = o as Dictionary<string, object>;
            if (friend == null || !friend.ContainsKey("id"))
            {
                continue;
            }
            // A row without "confirmed" counts as a confirmed friend, and any confirmed friend
            // enables the news page.
            bool confirmed = !friend.ContainsKey("confirmed") || (bool)friend["confirmed"];
            anyFriend |= confirmed;
            ChatMessage entry = new ChatMessage(friend);
            if (!confirmed)
            {
                // Unconfirmed rows get one of two localized suffixes, chosen by whether the
                // request is incoming.
                entry.Name += " (" + Locale.GetText(friend.ContainsKey("incoming") && (bool)friend["incoming"] ? 1331 : 1332) + ")";
            }
            // friendDict maps the id to the displayed name, including any suffix.
            friendDict[Convert.ToInt32(friend["id"])] = entry.Name;
            friendRows.Add(friend);
            HTMLContent content = new HTMLContent();
            content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            // y is taken after the row is added, so the first friend sits at 30, the second at 60,
            // and so on.
            content.Rect = new Rect(0f, height * friendRows.Count, m_warnningWin.ScrollGroup.ViewRect.width, height);
            content.HtmlText = entry.GetTableHtml();
            content.BtnClikEvent = OnFriendClick;
            m_warnningWin.ScrollGroup.AddElement(content);
        }
        // Page 1, the friends' news, stays disabled until at least one friendship is confirmed.
        m_friendWin.WindowEx.SetDisable(1, !anyFriend);
    }

    /// <summary>A friend's button: a request to the player asks Accept or Reject; a friend (or one asked) shows his profile.</summary>
    private void OnFriendClick(object sender, ElementEventArgs e)
    {
        // The row's button hands over the friend id as the sender.
        int id = int.Parse(sender.ToString());
        profileRow = friendRows.Find(r => Convert.ToInt32(r["id"]) == id);
        if (profileRow != null && profileRow.ContainsKey("incoming") && (bool)profileRow["incoming"])
        {
            // "&name" in the text becomes the player-name colour followed by the requester's name.
            string text = Locale.GetText(1333).Replace("&name", IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.playerName) + profileRow["name"]);
            // The id goes to the dialog as its sender, and OnRequestButton casts it back to int.
            World.ShowDialog("ib_friends", Locale.GetText(1331), text, new ArrayList { DialogButton.Accept, DialogButton.Reject }, new DialogCallback(OnRequestButton), SoundKind.ui_message, id);
            return;
        }
        // Confirmed friends, and people the player has asked, open their profile instead.
        ServerHandler.SendPacketWithHandler(new PlayerInfoPacket2(sender), OnProfileLoaded);
    }

    /// <summary>A request to the player: Accept confirms the friendship, Reject ends it.</summary>
    private bool OnRequestButton(object sender, DialogButton bt)
    {
        if (bt == DialogButton.Accept)
        {
            // Both answers reload the friend list through OnFriendshipChanged; any other button
            // just returns true.
            ServerHandler.SendPacketWithHandler(new ConfirmFriendshipPacket((int)sender), OnFriendshipChanged);
        }
        if (bt == DialogButton.Reject)
        {
            ServerHandler.SendPacketWithHandler(new DeleteFriendshipPacket((int)sender), OnFriendshipChanged);
        }
        return true;
    }

    private void OnFriendshipChanged(object sender, EventArgs e)
    {
        LoadFriends();
    }

    private void OnProfileLoaded(object sender, EventArgs e)
    {
        PlayerData player = sender as PlayerData;
        if (player != null)
        {
            profilePlayer = player;
            // A copy is made before Reject is inserted at index 2, so the shared windButtonsPopup1
            // list stays unchanged for other profiles.
            ArrayList buttons = windButtonsPopup1;
            if (profileRow != null)
            {
                buttons = new ArrayList(windButtonsPopup1);
                buttons.Insert(2, DialogButton.Reject);
            }
            ScreenBase.OpenProfile(player, buttons, new DialogCallback(OnProfileButton), true);
        }
    }

    /// <summary>A friend's profile: Attack takes him to the arena, Send_Message writes to him (dialog 131), Reject ends the friendship.</summary>
    private bool OnProfileButton(object sender, DialogButton bt)
    {
        PlayerData player = profilePlayer;
        if (bt == DialogButton.Attack && player != null)
        {
            // The chosen player is left for the find-opponent screen before the arena opens.
            FindOpponentScreen.SetPendingOpponent(player);
            World.ChangeScreen(ScreenId.arena, new ScreenState2());
        }
        if (bt == DialogButton.Send_Message && player != null)
        {
            // The chat screen gets a friend row built from the profile, always marked online.
            Dictionary<string, object> tbl = new Dictionary<string, object>();
            tbl["id"] = int.Parse(player.m_UserID);
            tbl["name"] = player.GetName();
            tbl["is_online"] = true;
            World.ChangeScreen(ScreenId.chat, new ScreenState2(), new ChatMessage(tbl));
        }
        if (bt == DialogButton.Reject && player != null)
        {
            ServerHandler.SendPacketWithHandler(new DeleteFriendshipPacket(int.Parse(player.m_UserID)), OnFriendshipChanged);
        }
        return true;
    }

    /// <summary>The friends tab's button: a friendship request to the hero whose name (or number) is written.</summary>
    private void OnFriendsButtonClick(object sender, ElementEventArgs e)
    {
        friendName = new TextField();
        // A new field is made for each dialog, limited to 15 characters.
        friendName.MaxLength = 15;
        friendName.Style = StyleSkinManager.GetStyle("TextFieldHero", friendName.Style);
        DialogWindowData template = World.CreateDefaultDialog();
        template.caption = Locale.GetText(1342);
        // The template places HTML element 0 in the dialog, and HtmlElements below binds that key
        // to the text field.
        template.content = "<v>\r\n<f>\r\n<e eid=0; width=80%; height=30%;>\r\n<f>\r\n</v>";
        DialogOptions traits = new DialogOptions();
        traits.WindowId = 147;
        traits.Template = template;
        traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
        ElementClickInfo field = new ElementClickInfo();
        field.element = friendName;
        traits.HtmlElements.Add(0, field);
        traits.UseHtmlElements = true;
        traits.ButtonList = new ArrayList { DialogButton.Ok, DialogButton.Back };
        traits.ShowButton = true;
        traits.Host = new DialogCallback(OnAddFriendButton);
        ScreenBase.OpenDialog(new DialogController(traits));
    }

    private bool OnAddFriendButton(object sender, DialogButton bt)
    {
        if (bt != DialogButton.Ok)
        {
            return true;
        }
        // Only OK sends anything; a blank name returns false, unlike every other path.
        string name = friendName.Value.Trim();
        if (name == string.Empty)
        {
            return false;
        }
        int id;
        // A number is sent as both id and name, so "1234" gives id 1234; any other text is sent as
        // a name with id -1.
        ServerHandler.SendPacketWithHandler(new FriendshipPacket(int.TryParse(name, out id) ? id : -1, name), OnFriendshipChanged);
        return true;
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
        // Only reset here; no entries are added in this method.
        questRewardDic = new Dictionary<int, string>();
        float height = m_popWarnning.ScrollGroup.ScreenRect.height / 6f;
        int row = 0;
        foreach (object o in list)
        {
            NotificationData news = ReadEvent(o);
            if (news == null)
            {
                continue;
            }
            Dictionary<string, object> fields = news.Fields;
            HTMLContent content = new HTMLContent();
            content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            content.Rect = new Rect(0f, height * row, m_popWarnning.ScrollGroup.ViewRect.width, height);
            // A "friend_name" field prefixes the row with "name: ".
            content.HtmlText = contentUserNoImageNewsHtmlFrameStr.Replace("&text", (fields.ContainsKey("friend_name") ? fields["friend_name"] + ": " : string.Empty) + GetNewsHtmlContentStr(news.Request, fields));
            m_popWarnning.ScrollGroup.AddElement(content);
            row++;
        }
    }

    /// <summary>A row's button: a fight again (arena:id), a quest's fight (quest:id:location; QuestManager takes the event, for its reward), a gift, a news to read (news:id).</summary>
    private void OnNewsButtonClick(object sender, ElementEventArgs e)
    {
        // For example, "quest:17:forest" gives parts "quest", "17", "forest"; only the first two
        // are read.
        string[] parts = ((ElementBase)sender).ElementName.Split(':');
        switch (parts[0])
        {
        case "arena":
            RequestState state = new RequestState();
            state.Request = new PacketGetFightLog(parts[1]);
            // Marks the board as the screen to return to after the fight log.
            Packet.ScreenToSend = ScreenId.inf_board;
            World.ChangeScreen(ScreenId.battlefield, new ScreenState2(), state);
            break;
        case "quest":
            // The quest is matched by comparing "fight_log_id" in the events kept in m_news with
            // the id in the button name.
            QuestManager.SetQuestBattle(m_news.Find(n => n.Fields.ContainsKey("fight_log_id") && n.Fields["fight_log_id"].ToString() == parts[1]).Fields);
            break;
        case "gift":
            LoadBoardData();
            break;
        case "news":
            ServerHandler.SendPacketWithHandler(new GetNewsPacket(parts[1]), OnNewsRead);
            break;
        }
    }

    /// <summary>A news was read (the game shows it): the list marks it seen.</summary>
    private void OnNewsRead(object sender, EventArgs e)
    {
        // The list is requested again after reading, so the entry no longer shows as new.
        ServerHandler.SendPacketWithHandler(new NewsListPacket(), OnNewsListLoaded);
    }

    /// <summary>The player's data changed (new events): the board is read again.</summary>
    private void OnDataChanged(object sender, EventArgs e)
    {
        LoadBoardData();
    }

    /// <summary>The rating page of the kind and period picked.</summary>
    private void LoadRating()
    {
        // While one rating request is pending, later ones are dropped; OnRatingLoaded clears the
        // flag.
        if (updatingRatingTable)
        {
            return;
        }
        updatingRatingTable = true;
        lockRating = true;
        // The day, week and month buttons are shown only for the wins and gold ratings.
        m_ratingPanel.Button_day.IsVisible = m_ratingPanel.Button_week.IsVisible = m_ratingPanel.Button_month.IsVisible = ratingKind != 0;
        Packet packet;
        if (ratingKind == 0)
        {
            packet = new RatingByLevelPacket(currentRatingPage);
        }
        else if (ratingKind == 1)
        {
            packet = new RatingByWinsPacket(myRatingCurrent, currentRatingPage);
        }
        else
        {
            packet = new RatingByMoneyPacket(myRatingCurrent, currentRatingPage);
        }
        ServerHandler.SendPacketWithHandler(packet, OnRatingLoaded);
    }

    /// <summary>The rating rows under their titles: place, name, level and the value ranked (wins or gold), ten a page.</summary>
    private void OnRatingLoaded(object sender, EventArgs e)
    {
        // The flags are cleared before the answer is checked, so even an unusable answer
        // re-enables loading.
        updatingRatingTable = false;
        lockRating = false;
        ArrayList list = sender as ArrayList;
        if (list == null || m_ratingPanel == null)
        {
            return;
        }
        // The level rating has three columns; the others add a fourth for wins or gold, and
        // GetRange trims the titles to match.
        int columns = ratingKind == 0 ? 3 : 4;
        List<string[]> table = new List<string[]>();
        string[] titles = new string[] { Locale.GetText(ClientTextId.LBL_INF_RATING_POSITION), Locale.GetText(ClientTextId.LBL_INF_RATING_PLAYER), Locale.GetText(ClientTextId.LBL_INF_RATING_LEVEL), Locale.GetText(ratingKind == 1 ? ClientTextId.LBL_INF_RATING_WINS : ClientTextId.LBL_INF_RATING_GOLD) };
        table.Add(new List<string>(titles).GetRange(0, columns).ToArray());
        foreach (object o in list)
        {
            Dictionary<string, object> row = o as Dictionary<string, object>;
            if (row == null)
            {
                continue;
            }
            List<string> cells = new List<string>();
            // Each row keeps the first 3 or 4 values in the dictionary's enumeration order; the
            // keys are not read.
            foreach (KeyValuePair<string, object> cell in row)
            {
                if (cells.Count < columns)
                {
                    cells.Add(cell.Value == null ? string.Empty : cell.Value.ToString());
                }
            }
            table.Add(cells.ToArray());
        }
        rating.ContentTable = table;
        rating.RecalcArrayContent();
        rating.CalcContentHeigth();
        // A full page (10 or more rows) suggests one page more. Page 0 with 10 rows shows "1 / 2"
        // with Next enabled; page 1 with 4 rows shows "2 / 2" with Next disabled.
        globalMaxPages = list.Count >= 10 ? currentRatingPage + 2 : currentRatingPage + 1;
        m_ratingPanel.LabelPage.Text = (currentRatingPage + 1) + " / " + globalMaxPages;
        m_ratingPanel.Button_prev.IsEnabled = currentRatingPage > 0;
        m_ratingPanel.Button_next.IsEnabled = currentRatingPage + 1 < globalMaxPages;
        // The slider runs from page 0 to the last known page.
        preResultSlider.MaxValue = Mathf.Max(0, globalMaxPages - 1);
        preResultSlider.Value = currentRatingPage;
    }

    private void OnRatingTabClick(object sender, ElementEventArgs e)
    {
        ratingKind = m_ratingPanel.WindowEx.GetValue();
        // A new kind starts again at the first page.
        currentRatingPage = 0;
        LoadRating();
    }

    /// <summary>The period of the wins or gold rating: day, week or month.</summary>
    private void OnRatingPeriod(object sender, ElementEventArgs e)
    {
        // The button is identified by reference; any sender that is not the week or month button
        // selects "day".
        myRatingCurrent = sender == m_ratingPanel.Button_week ? "week" : sender == m_ratingPanel.Button_month ? "month" : "day";
        currentRatingPage = 0;
        LoadRating();
    }

    private void OnRatingPrev(object sender, ElementEventArgs e)
    {
        // The page changes only within the known range, so Prev stops at 0 and Next stops at the
        // last known page.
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
