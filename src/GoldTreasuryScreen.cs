/// <summary>
/// Shows the gold treasury building info. Init creates a BuildingManager window with a localized
/// title and places the back button from it. Draw renders that window before the base screen.
/// GetContent fills a placeholder dictionary and returns the markup to render: at max level only
/// the content block, below it the content plus the next-level block. GetScreenCanvas exposes the
/// window's canvas, or null before Init.
/// </summary>
internal class GoldTreasuryScreen : ScreenBase
{
    /// <summary>
    /// Markup whose &amp;condition_txt; placeholder is filled from the condition_txt entry that
    /// GetContent adds.
    /// </summary>
    private string contentTemplate;

    /// <summary>
    /// Appended after contentTemplate only when the building is below its max level.
    /// </summary>
    private string nextLevelTemplate;

    public GoldTreasuryScreen()
    {
        this.contentTemplate = "<v style = LabelWinBackGround;>\r\n                        <f>\r\n                        <t text=[loc:750];>\r\n                        <f>\r\n                    </v>\r\n                    <p space=10>\r\n                    <h>\r\n                        <v style = LabelWinBackGround;>\r\n                        <f>\r\n                        <t text=&condition_txt;>\r\n                        <f>\r\n                        </v>\r\n                    </h><f>";
        this.nextLevelTemplate = "<t text=[loc:915];> \r\n                    <v style = LabelWinBackGround;height=15%>\r\n                        <f>\r\n                        <t  text=[loc:739];>\r\n                        <f>\r\n                        </v>";
    }

    protected override bool IsContainsHelpBtn()
    {
        return false;
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.gold_treasury;
        }
    }

    internal override void Show(bool bShow)
    {
    }

    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    internal override void Draw()
    {
        if (this.m_UpdateWnd != null)
        {
            this.m_UpdateWnd.Draw();
        }

        base.Draw();
    }

    /// <summary>
    /// Records the mansion as the last location on every Init, whatever screen came before.
    /// </summary>
    internal override void Init(object state)
    {
        World.lastLocation = ScreenId.mansion;
        // Music starts only once loading has finished.
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            this.InitMusic(this.m_BgMusicClipName);
        }

        this.m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_TREASURY_GOLD));
        // The back button is placed from the window's rect, so the window must be created first.
        this.m_BackBtn.Rect = this.m_UpdateWnd.GetBackRect();
    }

    internal override void ShowHUD()
    {
    }

    /// <summary>
    /// Every entry is added with Dictionary.Add, which throws on an existing key, so dic must not
    /// already hold these keys; calling twice with the same dictionary throws.
    /// </summary>
    public override string GetContent(System.Collections.Generic.Dictionary<string, string> dic)
    {
        int level = this.m_Char.GetBuildingLevel(BuildingType.gold_treasury);
        if (World.UseDebugLog)
        {
            UnityEngine.Debug.LogError("LVL GOLD----------------------------- " + level);
        }

        // At max level no next-level block is returned, and the condition text joins the level
        // description with the max-level label.
        if (level == BuildingLevelTable.GetMaxLevel(BuildingType.gold_treasury))
        {
            dic.Add("condition_txt", Locale.GetText(ClientTextId.LBL_GOLD_TREASURY_DESC_2_2_1) + Locale.GetText(ClientTextId.LBL_BUILDING_HAVE_MAX_LEVEL));
            dic.Add("m_lvl", level.ToString());
            dic.Add("m_date", this.m_Char.nickName);
            System.Collections.Generic.Dictionary<string, string> maxLevelData = BuildingLevelTable.GetLevelData(BuildingType.gold_treasury, level);
            GuardRewardPrice maxRewardPrice = (GuardRewardPrice)PriceTable.GetPrice(PriceType.guard_reward_per_unit);
            // Worked example: a cost of 10 gives a base income of 80, so prcnt shows 80, a plus
            // sign, then the CalcSavedMoney result, wrapped in font and colour tags.
            int baseIncome = maxRewardPrice.cost * 8;
            string percent = maxLevelData["saves_money1_percent"];
            // The percent is parsed with long.Parse, so a non-numeric table value throws
            // FormatException.
            string savedMoney = PlayerData.CalcSavedMoney(maxRewardPrice.cost, long.Parse(percent));
            string incomeText = baseIncome.ToString() + " [c:#dea613ff]+ [f:font_6][c:#dea613ff]" + savedMoney;
            string priceText = "[f:font_6][c:#e9b93dff]" + incomeText;
            dic.Add("prcnt", priceText);
            return this.contentTemplate;
        }

        string conditionText = Locale.GetText(ClientTextId.LBL_GOLD_TREASURY_DESC_2_1);
        System.Collections.Generic.Dictionary<string, string> levelData = BuildingLevelTable.GetLevelData(BuildingType.gold_treasury, level);
        // Level 0, and any level from 3 up to below max, keeps the DESC_2_1 text and adds neither
        // prcnt nor m_date.
        switch (level)
        {
            case 0:
                break;
            case 1:
                conditionText = Locale.GetText(ClientTextId.LBL_GOLD_TREASURY_DESC_2_1_1);
                dic.Add("m_date", this.m_Char.nickName.ToString());
                // saves_money1 must parse as an int, or int.Parse throws.
                int savesMoney = int.Parse(levelData["saves_money1"]);
                dic.Add("prcnt", "[f:font_6][c:#e9b93dff]" + savesMoney.ToString());
                break;
            case 2:
                GuardRewardPrice rewardPrice = (GuardRewardPrice)PriceTable.GetPrice(PriceType.guard_reward_per_unit);
                int rewardIncome = rewardPrice.cost * 8;
                // Only the saved-money part goes into prcnt for level 2, unlike the max-level
                // branch, which also shows the base income.
                string saved = PlayerData.CalcSavedMoney(rewardPrice.cost, long.Parse(levelData["saves_money1_percent"]));
                conditionText = Locale.GetText(ClientTextId.LBL_GOLD_TREASURY_DESC_2_2_1);
                string savedText = "[f:font_6][c:#e9b93dff]" + saved;
                dic.Add("prcnt", savedText);
                dic.Add("m_date", this.m_Char.nickName.ToString());
                break;
        }

        dic.Add("condition_txt", conditionText);
        // m_lvl names the next level, so level 2 gives "3". value still comes from the current
        // level's money2.
        dic.Add("m_lvl", (level + 1).ToString());
        dic.Add("value", "[f:font_6]" + levelData["money2"].ToString());
        return this.contentTemplate + this.nextLevelTemplate;
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        if (this.m_UpdateWnd != null)
        {
            return this.m_UpdateWnd.GetCanvas();
        }

        return null;
    }

    protected override void OnDestroy()
    {
        ScreenBase.RemoveDialog(93);
    }
}
