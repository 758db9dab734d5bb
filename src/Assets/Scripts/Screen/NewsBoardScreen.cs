/*
 * Renders an information board screen whose visible tab is chosen by the static _curTab: tab 0
 * shows arena news, tab 1 quest news, tab 2 the friends views and tab 3 a rating table that
 * lockRating guards. Init builds every canvas from the board window's design rects, registers
 * OnDataChanged with World and reselects the stored tab, and OnDestroy removes that registration
 * and deletes the canvases. FillNewsList turns each NotificationData into one scroll row made of a
 * background, a date, an optional watch button and HTML text. That text comes from
 * GetNewsHtmlContentStr, which fills a localized template with name and reward markup. GetReward
 * also records quest rewards in questRewardDic, so FillNewsList must create that dictionary before
 * any quest row is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;
using Debug = UnityEngine.Debug;

internal partial class NewsBoardScreen : ScreenBase
{
    /// <summary>
    /// Three-column row layout at 10%, 10% and 80% width with &amp;avatar, &amp;img and &amp;text
    /// placeholders, wrapped in the LabelWinBackGround style.
    /// </summary>
    private const string contentUserNewsHtmlFrameStr = "<h style = LabelWinBackGround;>\r\n                                       <v width=10%;>\r\n                                         <f>\r\n                                            <i src=&avatar;>\r\n                                         <f>\r\n                                       </v>\r\n                                       <v width=10%;>\r\n                                         <f>\r\n                                            <i src=&img;>\r\n                                         <f>\r\n                                       </v>\r\n                                       <v width=80%;>\r\n                                         <f>\r\n                                         <c>\r\n                                          <t text=&text;>\r\n                                         <f>\r\n                                       </v>\r\n                                  </h>\r\n                                  ";
    /// <summary>
    /// Single full-width column holding only the &amp;text placeholder; CreateNewsContent declares
    /// the same markup again as a local constant.
    /// </summary>
    private const string contentUserNoImageNewsHtmlFrameStr = "<v width=100%>\r\n                              <f>\r\n                              <l><t text=&text;>\r\n                              <f>\r\n                              </v>";
    /// <summary>
    /// Canvas for the friends tab, drawn on tab 2 before the warning canvases.
    /// </summary>
    private FriendsBoardCanvas m_friendWin;
    private NewsFriendsBoardCanvas m_questWin;
    private NewsFriendsBoardCanvas m_arenaWin;
    /// <summary>
    /// Outer board window, drawn first on every frame and returned by GetScreenCanvas.
    /// </summary>
    private InformationBoardCanvas m_boardWin;
    private RatingPanel m_ratingPanel;
    private NewsFriendsBoardCanvas m_warnningWin;
    private NewsFriendsBoardCanvas m_popWarnning;
    private Label myFriendLabel;
    private List<NotificationData> m_news;
    /// <summary>
    /// Maps a quest notification's fight_log_id to the reward markup GetReward built for it;
    /// FillNewsList replaces the dictionary on every call, so it holds only the last list shown.
    /// </summary>
    public static Dictionary<int, string> questRewardDic;
    public static Dictionary<int, string> friendDict;
    private string myRatingCurrent;
    private int compGlobGap;
    private int currentRatingPage;
    private int globalMaxPages;
    private BuildingCostTable.CostData m_costData;
    private int maxCellsUpadted;
    private int newRecordCount;
    /// <summary>
    /// While true, mouse-down events skip the rating table and slider in Draw, so clicks do not
    /// reach them; other event types still draw them.
    /// </summary>
    public static bool lockRating;
    private int indexLastRow;
    private bool updatingRatingTable;
    private static Vector2 scrollPositionFriend;
    /// <summary>
    /// Index of the visible tab; because it is static it outlives a screen instance, and Init
    /// reapplies it to the board window.
    /// </summary>
    public static int _curTab;
    /// <summary>
    /// One-shot flag: the next Draw on tab 0 sets the board window value to 0 and then clears the
    /// flag.
    /// </summary>
    public static bool _refreshEvents;
    /// <summary>
    /// 0 shows the warning canvas and the friend label on tab 2; any other value shows
    /// m_popWarnning instead.
    /// </summary>
    public static int _curTabFriends;
    private HTMLContent m_newsFriendContent;
    private HTMLContent m_arenaHistoryContent;
    private HTMLContent m_questHistoryContent;
    /// <summary>
    /// Rating table drawn on tab 3 together with preResultSlider.
    /// </summary>
    private HTMLContentTable rating;
    private HorizontalSliderFixed preResultSlider;
    private int currentRecord;
    private int previoseRecord;
    /// <summary>
    /// Popup button set of Attack, Send_Message and Back, filled in the constructor.
    /// </summary>
    private ArrayList windButtonsPopup1;
    private string newRecordString;
    private string ratingOpponentString;
    private static Dictionary<string, int> m_RatingStringCash_Newcomers;
    private static Dictionary<string, int> m_RatingStringCash_Kings;
    private static Dictionary<string, int> m_RatingStringCash_Philosophers;
    private static Dictionary<string, int> m_RatingStringCash_War;
    private static Dictionary<string, int> m_RatingStringCash_Knights;
    private static Dictionary<string, int> m_RatingStringCash_Swordsmen;
    private static Dictionary<string, int> m_RatingStringCash_Runners;
    private static Dictionary<string, int> m_RatingStringCash_Professionals;
    /// <summary>
    /// The rating view starts on "day" with globalMaxPages and compGlobGap at 1; newRecordCount,
    /// indexLastRow and maxCellsUpadted start at -1, and previoseRecord starts at 1.
    /// </summary>
    public NewsBoardScreen()
    {
        myRatingCurrent = "day";
        compGlobGap = 1;
        globalMaxPages = 1;
        newRecordCount = -1;
        indexLastRow = -1;
        maxCellsUpadted = -1;
        rating = new HTMLContentTable();
        preResultSlider = new HorizontalSliderFixed();
        previoseRecord = 1;
        ArrayList arrayList = new ArrayList();
        arrayList.Add(DialogButton.Attack);
        arrayList.Add(DialogButton.Send_Message);
        arrayList.Add(DialogButton.Back);
        windButtonsPopup1 = arrayList;
        newRecordString = string.Empty;
        ratingOpponentString = string.Empty;
    }

    /// <summary>
    /// Runs once, when the type is first used, not once per screen instance, so _curTab and the
    /// flags carry over between openings; questRewardDic stays null until FillNewsList runs.
    /// </summary>
    static NewsBoardScreen()
    {
        friendDict = new Dictionary<int, string>();
        lockRating = false;
        scrollPositionFriend = Vector2.zero;
        _curTab = 0;
        _refreshEvents = false;
        _curTabFriends = 0;
    }

    /// <summary>
    /// This screen shows no help button.
    /// </summary>
    protected override bool IsContainsHelpBtn()
    {
        return false;
    }

    internal override void Draw()
    {
        // The board window is drawn before the tab content; in Unity's immediate-mode GUI later
        // calls paint over earlier ones, so the tab canvas appears on top of the frame.
        m_boardWin.Draw();
        switch (_curTab)
        {
            case 0:
                m_arenaWin.Draw();
                if (_refreshEvents)
                {
                    // Sets the board window value to 0, the same call Init makes with _curTab;
                    // clearing the flag right after makes this happen once per request.
                    m_boardWin.WindowEx.SetValue(0);
                    _refreshEvents = false;
                }
                break;
            case 1:
                m_questWin.Draw();
                break;
            case 2:
                m_friendWin.Draw();
                if (_curTabFriends == 0)
                {
                    m_warnningWin.Draw();
                    if (myFriendLabel != null)
                    {
                        myFriendLabel.Draw();
                    }
                }
                else
                {
                    m_popWarnning.Draw();
                }
                break;
            case 3:
                m_ratingPanel.Draw();
                // When the rating is locked, a MouseDown event breaks out before rating.Draw and
                // preResultSlider.Draw, so neither control sees the click; repaint and other
                // events fall through and still draw both.
                if (lockRating && UnityEngine.Event.current.type == EventType.MouseDown)
                {
                    break;
                }
                rating.Draw();
                preResultSlider.Draw();
                break;
        }
        // The base drawing runs last, after the active tab's content.
        base.Draw();
    }

    internal override ScreenId ScreenID
    {
        get
        {
            // Identifies this screen as inf_board.
            return ScreenId.inf_board;
        }
    }

    /// <summary>
    /// Returns -1 for every step.
    /// </summary>
    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    /// <summary>
    /// Rebuilds the arena scroll group from news. It clears the group, then for each item adds, in
    /// this order, a full-row background label, a date label, a watch button when CreateWatchButton
    /// returns one, and an HTML content element, all at absolute rects in row num9. An empty list
    /// leaves the group empty apart from the new scroll increment.
    /// </summary>
    private void FillNewsList(List<NotificationData> news)
    {
        // A new dictionary is made on each call because GetReward, reached through
        // CreateNewsContent, adds to it for quest notifications; since Add is used, the same quest
        // fight_log_id twice in one list throws ArgumentException.
        questRewardDic = new Dictionary<int, string>();
        var num = 0f;
        var num2 = 0f;
        // Row width is the scroll view width, which Init sets to the group width minus 10.
        var num3 = m_arenaWin.ScrollGroup.ViewRect.width;
        // Rows per visible screen are 6, or 4 on the 400x240 screen type; the row height num5 is
        // the group height divided by that, e.g. 300 / 6 = 50.
        var num4 = 6;
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
        {
            num4 = 4;
        }
        var num5 = m_arenaWin.ScrollGroup.ScreenRect.height / num4;
        // num7 and num8 give the watch button's top offset and height as fractions of the row: 0.1
        // and 0.8, which is 5 and 40 on a 50-high row, or 0.2 and 0.5 on 400x240.
        var num7 = 0.1f;
        var num8 = 0.8f;
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
        {
            num7 = 0.2f;
            num8 = 0.5f;
        }
        m_arenaWin.ScrollGroup.ClearElementList();
        var num9 = 0;
        foreach (var item in news)
        {
            // The background label spans the whole row and is added before the row's other
            // elements.
            var label = new Label();
            label.Style = StyleSkinManager.GetStyle("LabelWinBackGround", label.Style);
            label.Rect = new Rect(num, num2 + (num5 * num9), num3, num5);
            m_arenaWin.ScrollGroup.AddElement(label);
            var label2 = new Label();
            // The icon is chosen by notification kind; label2 is passed to OnIconLoaded and
            // OnFontLoaded as their callback context.
            var texture2D = TextureManager.GetTexture(item.Request);
            var loadInfo = new ResourceCallback(OnIconLoaded, label2);
            var loadInfo2 = new ResourceCallback(OnFontLoaded, label2);
            // With World.UseResources the loaded objects are left to the callbacks; otherwise the
            // return values of ResourceCache.Load are cast and assigned to label2 directly.
            if (World.UseResources)
            {
                ResourceCache.Load(texture2D, loadInfo, true, false);
                ResourceCache.Load("font_4", loadInfo2);
            }
            else
            {
                label2.Content.image = (Texture2D)ResourceCache.Load(texture2D, loadInfo, true, false);
                label2.Font = (Font)ResourceCache.Load("font_4", loadInfo2);
            }
            // Unboxing an object to int needs a boxed int, so a missing key or another boxed type
            // throws; the error is logged only when World.UseDebugLog is set, and result stays 0.
            uint result = 0u;
            try
            {
                result = (uint)(int)item.Fields["created_at"];
            }
            catch (Exception ex)
            {
                if (World.UseDebugLog)
                {
                    Debug.LogError("ERROR : " + ex.Message);
                }
            }
            // The timestamp, or 0 after a failure, is converted and written as day/month/year
            // hour:minute into label2, which covers the left 18% of the row.
            var unixTime = Utility.GetDateTimeFromUnixTime(result);
            label2.Content.text = $"{unixTime:dd/MM/yyyy HH:mm}";
            label2.Rect = new Rect(num, num2 + (num5 * num9), num3 * 0.18f, num5);
            m_arenaWin.ScrollGroup.AddElement(label2);
            var button = CreateWatchButton(item);
            Rect rect;
            // With a 500-wide, 50-high row at index 2, the button sits at x 400, y 105 with size
            // 100 by 40, and the text sits at x 90 with width 350; without a button the text width
            // becomes 400.
            if (button != null)
            {
                button.Rect = new Rect(num + (num3 * 0.8f), num2 + (num5 * num9) + (num5 * num7), num3 * 0.2f, num5 * num8);
                rect = new Rect(num + (num3 * 0.18f), num2 + (num5 * num9), num3 * 0.7f, num5);
                // OnNewsButtonClick handles every watch button; the target is carried in
                // ElementName, which CreateWatchButton builds.
                button.ClickEvent = OnNewsButtonClick;
                m_arenaWin.ScrollGroup.AddElement(button);
            }
            else
            {
                rect = new Rect(num + (num3 * 0.18f), num2 + (num5 * num9), num3 * 0.8f, num5);
            }
            var questResult = CreateNewsContent(item);
            // The content is placed with absolute layout at rect, and HtmlText is set from the
            // stored markup only after LayoutMode, UseGroup and Rect.
            questResult.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
            questResult.UseGroup = true;
            questResult.Rect = rect;
            questResult.HtmlText = questResult._htmlText;
            m_arenaWin.ScrollGroup.AddElement(questResult);
            // num9 counts rows, so each item's elements stack exactly one row height below the
            // previous item's.
            num9++;
        }
        // Scrolling steps by half the view width and height, e.g. 245 by 50 for a 490 by 100 view.
        m_arenaWin.ScrollGroup.ScrollIncrement = new Vector2(m_arenaWin.ScrollGroup.ViewRect.width / 2f,
            m_arenaWin.ScrollGroup.ViewRect.height / 2f);
    }

    /// <summary>
    /// Wraps the text from GetNewsHtmlContentStr in the single-column template. Only "&amp;text" is
    /// replaced, so the ";" that followed it stays after the inserted text inside the t tag. The
    /// result is kept in _htmlText until FillNewsList assigns it to HtmlText.
    /// </summary>
    private HTMLContent CreateNewsContent(NotificationData e)
    {
        var hTMLContent = new HTMLContent();
        const string contentUserNoImageNewsHtmlFrameStr = "<v width=100%>\r\n                              <f>\r\n                              <l><t text=&text;>\r\n                              <f>\r\n                              </v>";
        var replace = contentUserNoImageNewsHtmlFrameStr.Replace("&text", GetNewsHtmlContentStr(e.Request, e.Fields));
        hTMLContent._htmlText = replace;
        return hTMLContent;
    }

    /// <summary>
    /// Builds the localized, marked-up line for one notification. Most kinds start from
    /// GetNewsTemplate and replace placeholders such as &amp;name, &amp;reward, &amp;level or
    /// &amp;value with values from e, colored with [c:#RRGGBBAA] tags. A kind without a case
    /// returns an empty string, and a placeholder whose key is absent stays in the text. For
    /// QUEST_SUCCESS, GetReward needs questRewardDic to exist; FillNewsList creates it first, but a
    /// direct call does not.
    /// </summary>
    public static string GetNewsHtmlContentStr(NotificationCode m_kind, Dictionary<string, object> e)
    {
        var text = string.Empty;
        switch (m_kind)
        {
            case NotificationCode.FIGHT_USER_WON:
                {
                    // A boosted fight uses its own localized text instead of the template; the
                    // "used_boost" value must be a boxed bool or the cast throws. In every fight
                    // case &reward is replaced before &name.
                    if (e.ContainsKey("used_boost") && (bool)e["used_boost"])
                    {
                        text = Locale.GetText(1482).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }
                    else
                    {
                        text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }

                    break;
                }
            case NotificationCode.FIGHT_USER_LOOSE:
                {
                    if (e.ContainsKey("used_boost") && (bool)e["used_boost"])
                    {
                        text = Locale.GetText(1479).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }
                    else
                    {
                        text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }

                    break;
                }
            case NotificationCode.FIGHT_OPPONENT_WON:
                {
                    if (e.ContainsKey("used_boost") && (bool)e["used_boost"])
                    {
                        text = Locale.GetText(1480).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }
                    else
                    {
                        text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }

                    break;
                }
            case NotificationCode.FIGHT_OPPONENT_LOOSE:
                {
                    if (e.ContainsKey("used_boost") && (bool)e["used_boost"])
                    {
                        text = Locale.GetText(1481).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }
                    else
                    {
                        text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e))
                            .Replace("&name", GetName(m_kind, e));
                    }

                    break;
                }
            // Draws, avoided battles and zombie draws have only a &name placeholder, so no reward
            // is computed for them.
            case NotificationCode.FIGHT_USER_DRAW:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_ZOMBIE_USER_WON:
                text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e)).Replace("&name",
                    GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_ZOMBIE_USER_LOOSE:
                text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e)).Replace("&name",
                    GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_ZOMBIE_DRAW:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_OPPONENT_DRAW:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_OPPONENT_AVOID_BATTLE:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.FIGHT_USER_AVOID_BATTLE:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            // These kinds use the template text as it is, with no substitution.
            case NotificationCode.SHROOMS_CAVE_SUCCESS:
                text = GetNewsTemplate(m_kind, e);
                break;
            case NotificationCode.SHROOMS_CAVE_FAIL:
                text = GetNewsTemplate(m_kind, e);
                break;
            case NotificationCode.QUEST_SUCCESS:
                text = GetNewsTemplate(m_kind, e).Replace("&reward", GetReward(m_kind, e)).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.QUEST_FAIL:
                text = GetNewsTemplate(m_kind, e).Replace("&name", GetName(m_kind, e));
                break;
            case NotificationCode.GUARD_FINISHED:
                text = GetNewsTemplate(m_kind, e);
                // &hours is filled only when "time" exists, while &reward is always replaced.
                if (e.ContainsKey("time"))
                {
                    text = text.Replace("&hours", e["time"].ToString());
                }

                text = text.Replace("&reward", GetReward(m_kind, e));
                break;
            case NotificationCode.GIFT:
                text = GetNewsTemplate(m_kind, e);
                break;
            case NotificationCode.LEVEL_UP:
                text = GetNewsTemplate(m_kind, e);
                // Without "level" neither &level nor &value is replaced; with it, &value becomes
                // money4 or "0".
                if (e.ContainsKey("level"))
                {
                    text = text.Replace("&level", e["level"].ToString());
                    if (e.ContainsKey("money4"))
                    {
                        text = text.Replace("&value", ((int)e["money4"]).ToString());
                    }
                    else
                    {
                        text = text.Replace("&value", "0");
                    }
                }

                break;
            case NotificationCode.MANSION_UPDATE_BLD:
                text = GetNewsTemplate(m_kind, e);
                if (e.ContainsKey("level"))
                {
                    // The level and the building name get the same pink color tag that GetReward
                    // uses for experience.
                    text = text.Replace("&level", "[c:#feb7b5ff]" + e["level"].ToString());
                }

                if (e.ContainsKey("userbuilding"))
                {
                    text = text.Replace("&building", "[c:#feb7b5ff]" + GetBuildingName(e["userbuilding"].ToString()));
                }

                break;
            case NotificationCode.GAME_WELLCOME:
                text = GetNewsTemplate(m_kind, e);
                break;
            case NotificationCode.SHROOMS_BOUGHT:
                text = GetNewsTemplate(m_kind, e);
                // "money3" is read without a ContainsKey check, so it must be present as a boxed
                // int. A positive bonus is appended, e.g. money3 100 with money3_bonus 20 gives
                // "100+20", while a bonus of 0 gives "100".
                var text2 = ((int)e["money3"]).ToString();
                if (e.ContainsKey("money3_bonus"))
                {
                    var num = (int)e["money3_bonus"];
                    if (num > 0)
                    {
                        text2 = $"{text2}+{num}";
                    }
                }

                text = text.Replace("&value", text2);
                break;
            case NotificationCode.TEMP_ERN_MONEY:
                // Uses its own localized text rather than GetNewsTemplate, and yields an empty
                // string when e is null or has no "ern_money".
                if (e != null && e.ContainsKey("ern_money"))
                {
                    text = Locale.GetText(1248);
                    text = text.Replace("&value", e["ern_money"].ToString());
                }

                break;
            case NotificationCode.BUILDING_EXPIRE:
                {
                    var empty = string.Empty;
                    // The building name is compared with the enum names; gold_treasury and
                    // shrooms_treasury get their own texts, and any other or missing building
                    // yields an empty string.
                    if (e.ContainsKey("userbuilding"))
                    {
                        empty = (string)e["userbuilding"];
                    }

                    if (empty == BuildingType.gold_treasury.ToString())
                    {
                        text = Locale.GetText(1249);
                    }

                    if (empty == BuildingType.shrooms_treasury.ToString())
                    {
                        text = Locale.GetText(1250);
                    }

                    break;
                }
            case NotificationCode.GLOBAL_WON_MONEY2_JACKPOT:
                text = GetNewsTemplate(m_kind, e);
                // The winner's name gets the same orange tag as GetName; both jackpot kinds share
                // one template.
                if (e != null && e.ContainsKey("username"))
                {
                    text = text.Replace("&username", "[c:#FEA388FF]" + e["username"].ToString());
                }

                break;
            case NotificationCode.GLOBAL_WON_MONEY1_JACKPOT:
                text = GetNewsTemplate(m_kind, e);
                if (e != null && e.ContainsKey("username"))
                {
                    text = text.Replace("&username", "[c:#FEA388FF]" + e["username"].ToString());
                }

                break;
            // Friendship texts read "user_name" directly rather than through GetName, so a "name"
            // key is ignored here.
            case NotificationCode.FRIENDSHIP_CONFIRMED:
                text = GetNewsTemplate(m_kind, e);
                if (e != null && e.ContainsKey("user_name"))
                {
                    text = text.Replace("&name", "[c:#FEA388FF]" + e["user_name"].ToString());
                }

                break;
            case NotificationCode.FRIENDSHIP_CANCELED:
                text = GetNewsTemplate(m_kind, e);
                if (e != null && e.ContainsKey("user_name"))
                {
                    text = text.Replace("&name", "[c:#FEA388FF]" + e["user_name"].ToString());
                }

                break;
            case NotificationCode.FRIENDSHIP_REQUEST:
                text = GetNewsTemplate(m_kind, e);
                if (e != null && e.ContainsKey("user_name"))
                {
                    text = text.Replace("&name", "[c:#FEA388FF]" + e["user_name"].ToString());
                }

                break;
            case NotificationCode.ITEM_EXPIRED:
                text = GetNewsTemplate(m_kind, e);
                if (e != null && e.ContainsKey("key"))
                {
                    // Each space in the item name is followed by the level color markup from
                    // ColorPalette, so the color is reapplied after every space, and the whole
                    // name starts with the orange tag.
                    var replace = GetItemName(e["key"].ToString());
                    replace = replace.Replace(" ", " " + IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.level));
                    text = text.Replace("&potion", "[c:#FEA388FF]" + replace);
                }

                break;
        }

        return text;
    }

    /// <summary>
    /// Returns a watch button for fight and quest kinds, a "gift" button for GIFT, and null for
    /// every other kind, which FillNewsList uses to widen the text column. ElementName encodes the
    /// target: "arena:" plus fight_log_id, or "quest:" plus fight_log_id and location, e.g.
    /// "quest:42:1". For these kinds "fight_log_id" must be a boxed int or the cast throws.
    /// </summary>
    private Button CreateWatchButton(NotificationData e)
    {
        var empty = string.Empty;
        var num = 0;
        if (e.Fields.ContainsKey("name"))
        {
            empty = (string)e.Fields["name"];
        }

        if (e.Fields.ContainsKey("opponent_id"))
        {
            num = (int)e.Fields["opponent_id"];
        }

        var button = new Button();
        switch (e.Request)
        {
            case NotificationCode.FIGHT_USER_WON:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_USER_LOOSE:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_OPPONENT_WON:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_OPPONENT_LOOSE:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_USER_DRAW:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_ZOMBIE_USER_WON:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_ZOMBIE_USER_LOOSE:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_ZOMBIE_DRAW:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.FIGHT_OPPONENT_DRAW:
                button.ElementName = "arena:" + ((int)e.Fields["fight_log_id"]);
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.QUEST_SUCCESS:
                // location defaults to 1 when the notification has none.
                var num2 = 1;
                if (e.Fields.ContainsKey("location"))
                {
                    num2 = (int)e.Fields["location"];
                }

                button.ElementName = "quest:" + ((int)e.Fields["fight_log_id"]) + ":" + num2;
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.QUEST_FAIL:
                var num3 = 1;
                if (e.Fields.ContainsKey("location"))
                {
                    num3 = (int)e.Fields["location"];
                }

                button.ElementName = "quest:" + ((int)e.Fields["fight_log_id"]) + ":" + num3;
                button.Text = Locale.GetText(ClientTextId.BTN_WATCH);
                return button;
            case NotificationCode.GIFT:
                button.ElementName = "gift";
                // The gift button text is a fixed string, not a localized one.
                button.Text = "Gift";
                return button;
            default:
                return null;
        }
    }

    /// <summary>
    /// Maps a notification kind to its localized template. Zombie fights reuse the user won, lost
    /// and draw texts, and both jackpots share one text. Kinds without a case, including
    /// TEMP_ERN_MONEY and BUILDING_EXPIRE, get an empty string. e is not read.
    /// </summary>
    private static string GetNewsTemplate(NotificationCode m_kind, Dictionary<string, object> e)
    {
        var text = string.Empty;
        switch (m_kind)
        {
            case NotificationCode.FIGHT_USER_WON:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_WON);
                break;
            case NotificationCode.FIGHT_USER_LOOSE:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_LOOSE);
                break;
            case NotificationCode.FIGHT_OPPONENT_WON:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_OPPONENT_WON);
                break;
            case NotificationCode.FIGHT_OPPONENT_LOOSE:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_OPPONENT_LOOSE);
                break;
            case NotificationCode.FIGHT_USER_DRAW:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_DRAW);
                break;
            case NotificationCode.FIGHT_ZOMBIE_USER_WON:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_WON);
                break;
            case NotificationCode.FIGHT_ZOMBIE_USER_LOOSE:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_LOOSE);
                break;
            case NotificationCode.FIGHT_ZOMBIE_DRAW:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_DRAW);
                break;
            case NotificationCode.FIGHT_OPPONENT_DRAW:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_OPPONENT_DRAW);
                break;
            case NotificationCode.SHROOMS_CAVE_SUCCESS:
                text = Locale.GetText(ClientTextId.LBL_INFB_SHROOMS_CAVE_SUCCESS);
                break;
            case NotificationCode.SHROOMS_CAVE_FAIL:
                text = Locale.GetText(ClientTextId.LBL_INFB_SHROOMS_CAVE_FAIL);
                break;
            case NotificationCode.QUEST_SUCCESS:
                text = Locale.GetText(ClientTextId.LBL_INFB_QUEST_SUCCESS);
                break;
            case NotificationCode.QUEST_FAIL:
                text = Locale.GetText(ClientTextId.LBL_INFB_QUEST_FAIL);
                break;
            case NotificationCode.GUARD_FINISHED:
                text = Locale.GetText(ClientTextId.LBL_INFB_GUARD_FINISHED);
                break;
            case NotificationCode.GIFT:
                text = Locale.GetText(ClientTextId.LBL_INFB_GIFT);
                break;
            case NotificationCode.LEVEL_UP:
                text = Locale.GetText(ClientTextId.LBL_INFB_LEVEL_UP);
                break;
            case NotificationCode.FIGHT_USER_AVOID_BATTLE:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_USER_AVOID);
                break;
            case NotificationCode.FIGHT_OPPONENT_AVOID_BATTLE:
                text = Locale.GetText(ClientTextId.LBL_INFB_FIGHT_OPPONENT_AVOID);
                break;
            case NotificationCode.MANSION_UPDATE_BLD:
                text = Locale.GetText(ClientTextId.LBL_INFB_UPDATE_BUILDING);
                break;
            case NotificationCode.GAME_WELLCOME:
                text = Locale.GetText(ClientTextId.LBL_INFB_WELLCOME_TO_GAME);
                break;
            case NotificationCode.SHROOMS_BOUGHT:
                text = Locale.GetText(ClientTextId.DLG_SUCCESSFUL_SHROOMS_PURCHASE);
                break;
            case NotificationCode.GLOBAL_WON_MONEY1_JACKPOT:
                text = Locale.GetText(1315);
                break;
            case NotificationCode.GLOBAL_WON_MONEY2_JACKPOT:
                text = Locale.GetText(1315);
                break;
            case NotificationCode.FRIENDSHIP_CONFIRMED:
                text = Locale.GetText(1335);
                break;
            case NotificationCode.FRIENDSHIP_CANCELED:
                text = Locale.GetText(1337);
                break;
            case NotificationCode.FRIENDSHIP_REQUEST:
                text = Locale.GetText(1333);
                break;
            case NotificationCode.ITEM_EXPIRED:
                text = Locale.GetText(1483);
                break;
        }

        return text;
    }

    /// <summary>
    /// Returns the name in the orange color tag, preferring "name" over "user_name", or an empty
    /// string when neither exists; the value must be a string or the cast throws.
    /// </summary>
    private static string GetName(NotificationCode m_kind, Dictionary<string, object> e)
    {
        var empty = string.Empty;
        if (e.ContainsKey("name"))
        {
            return "[c:#FEA388FF]" + (string)e["name"];
        }

        if (e.ContainsKey("user_name"))
        {
            return "[c:#FEA388FF]" + (string)e["user_name"];
        }

        return empty;
    }

    /// <summary>
    /// Concatenates one colored amount and icon per reward key in a fixed order: money1, money2,
    /// minions, experience, money4, then the loose_ counterparts. Only positive amounts are shown,
    /// except that a missing money1 adds an explicit 0 gold, while a present but non-positive
    /// money1 adds nothing. For example, money1 50 and experience 10 give "[c:#e9b93dff]50
    /// [i:i_gold] [c:#feb7b5ff]10 [i:i_exper] ".
    /// </summary>
    public static string GetReward(NotificationCode m_kind, Dictionary<string, object> e)
    {
        var empty = string.Empty;
        if (e.ContainsKey("money1"))
        {
            var num = (int)e["money1"];
            if (num > 0)
            {
                empty = empty + "[c:#e9b93dff]" + num + " [i:i_gold] ";
            }
        }
        else
        {
            empty += "[c:#e9b93dff]0 [i:i_gold] ";
        }

        if (e.ContainsKey("money2"))
        {
            var num2 = (int)e["money2"];
            if (num2 > 0)
            {
                empty = empty + "[c:#dc66c2ff]" + num2 + " [i:i_shroo] ";
            }
        }

        if (e.ContainsKey("minions"))
        {
            var num3 = (int)e["minions"];
            if (num3 > 0)
            {
                empty = empty + "[c:#00ff00ff]" + num3 + " [i:i_gold] ";
            }
        }

        if (e.ContainsKey("experience"))
        {
            var num4 = (int)e["experience"];
            if (num4 > 0)
            {
                empty = empty + "[c:#feb7b5ff]" + num4 + " [i:i_exper] ";
            }
        }

        if (e.ContainsKey("money4"))
        {
            var num5 = (int)e["money4"];
            if (num5 > 0)
            {
                empty = empty + "[c:#e9b93dff]" + num5 + " [i:i_token] ";
            }
        }

        if (e.ContainsKey("loose_money"))
        {
            var num6 = (int)e["loose_money"];
            if (num6 > 0)
            {
                empty = empty + "[c:#e9b93dff]" + num6 + " [i:i_gold] ";
            }
        }

        if (e.ContainsKey("loose_money2"))
        {
            var num7 = (int)e["loose_money2"];
            if (num7 > 0)
            {
                empty = empty + "[c:#dc66c2ff]" + num7 + " [i:i_shroo] ";
            }
        }

        if (e.ContainsKey("loose_money4"))
        {
            var num8 = (int)e["loose_money4"];
            if (num8 > 0)
            {
                empty = empty + "[c:#e9b93dff]" + num8 + " [i:i_token] ";
            }
        }

        if (e.ContainsKey("loose_minions"))
        {
            var num9 = (int)e["loose_minions"];
            if (num9 > 0)
            {
                empty = empty + "[c:#00ff00ff]" + num9 + " [i:i_gold] ";
            }
        }

        // Quest rewards are also stored by fight_log_id. This needs questRewardDic to exist and
        // fight_log_id to be a boxed int, and Add throws on a repeated id.
        if (m_kind == NotificationCode.QUEST_FAIL || m_kind == NotificationCode.QUEST_SUCCESS)
        {
            questRewardDic.Add((int)e["fight_log_id"], empty);
        }

        return empty;
    }

    internal override void ShowHUD()
    {
    }

    /// <summary>
    /// Builds the screen. The board window takes World.BaseWindowRect, and every tab canvas takes
    /// the board's design rect, except the two warning canvases, which take the friend window's; so
    /// m_boardWin and m_friendWin must exist before the canvases sized from them. Music starts only
    /// once ScreenHandler reports loading as done.
    /// </summary>
    internal override void Init(object state)
    {
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            InitMusic(m_BgMusicClipName);
        }

        m_boardWin = new InformationBoardCanvas();
        m_boardWin.Rect = World.BaseWindowRect;
        // The back button is placed at the board template's screen rect.
        m_BackBtn.Rect = m_boardWin.DesignRectTemplate.ScreenRect;
        m_questWin = new NewsFriendsBoardCanvas();
        m_questWin.Rect = m_boardWin.DesignRect.ScreenRect;
        // The scroll view is 10 narrower than its group and starts 100 high.
        m_questWin.ScrollGroup.ViewRect = new Rect(0f, 0f, m_questWin.ScrollGroup.ScreenRect.width - 10f,
            100f);
        m_arenaWin = new NewsFriendsBoardCanvas();
        m_arenaWin.Rect = m_boardWin.DesignRect.ScreenRect;
        m_arenaWin.ScrollGroup.ViewRect = new Rect(0f, 0f, m_arenaWin.ScrollGroup.ScreenRect.width - 10f,
            100f);
        m_friendWin = new FriendsBoardCanvas();
        m_friendWin.Rect = m_boardWin.DesignRect.ScreenRect;
        m_friendWin.WindowEx.UseAutoPadding = false;
        m_warnningWin = new NewsFriendsBoardCanvas();
        m_warnningWin.Rect = m_friendWin.DesignRect.ScreenRect;
        m_popWarnning = new NewsFriendsBoardCanvas();
        m_popWarnning.Rect = m_friendWin.DesignRect.ScreenRect;
        // The friends tab's colored button gets a localized label and OnFriendsButtonClick as its
        // handler.
        m_friendWin.ButtonColored.Text = Locale.GetText(1342);
        m_friendWin.ButtonColored.ClickEvent = OnFriendsButtonClick;
        InitBoardTabs();
        // OnDataChanged is registered here and removed in OnDestroy, so it stays registered for
        // the screen's lifetime.
        World.AddDataChangedHandler(OnDataChanged);
        LoadBoardData();
        // SetDisable(1, true) disables index 1 of the friend window.
        m_friendWin.WindowEx.SetDisable(1, true);
        m_boardWin.WindowEx.TitleText = Locale.GetText(ClientTextId.LBL_WND_INFO_BOARD);
        // Only a state whose exact type is Dictionary<string, int> is read; when "type" is 3 it
        // must also hold "currentRatingPage", or the indexer throws KeyNotFoundException.
        if (state != null && state.GetType() == typeof(Dictionary<string, int>))
        {
            var dictionary = (Dictionary<string, int>)state;
            if (dictionary.ContainsKey("type") && dictionary["type"] == 3)
            {
                currentRatingPage = dictionary["currentRatingPage"];
            }
        }

        // Selecting the static _curTab restores the tab that was active when a previous instance
        // closed.
        m_boardWin.WindowEx.SetValue(_curTab);
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return m_boardWin;
    }

    protected override void Back(object sender, ElementEventArgs eventData)
    {
        // ScreenToSend is reset before base.Back runs.
        Packet.ScreenToSend = ScreenId.invalid;
        base.Back(sender, eventData);
    }

    internal override object GetState()
    {
        // Returns the arena canvas as the saved state.
        return m_arenaWin;
    }

    /// <summary>
    /// Unregisters the data handler added in Init and deletes the canvases with null-conditional
    /// calls, so it also runs when Init never created them; RemoveDialog is called for ids 131 and
    /// 105.
    /// </summary>
    protected override void OnDestroy()
    {
        World.RemoveDataChangedHandler(OnDataChanged);
        m_boardWin?.Delete();
        m_warnningWin?.Delete();
        m_friendWin?.Delete();
        m_arenaWin?.Delete();
        m_ratingPanel?.Delete();
        RemoveDialog(131);
        RemoveDialog(105);
    }
}
