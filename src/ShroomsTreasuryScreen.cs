/// <summary>
/// Screen for the shrooms_treasury building. Init creates a BuildingManager window; Draw draws that
/// window first and then the base, and GetScreenCanvas returns the window's canvas. GetContent
/// picks the description text by building level and fills the caller's dictionary with placeholder
/// values. It returns the markup template, with a next-level section added unless the level is the
/// maximum. Show and ShowHUD do nothing, there is no help button, and GetStartStepTutorial always
/// returns -1.
/// </summary>
internal class ShroomsTreasuryScreen : ScreenBase
{
    /// <summary>
    /// Main markup; &amp;condition_txt is filled from the "condition_txt" entry that GetContent
    /// adds.
    /// </summary>
    private string contentTemplate;

    /// <summary>
    /// Appended after the main markup only when the building is below its maximum level.
    /// </summary>
    private string nextLevelTemplate;

    public ShroomsTreasuryScreen()
    {
        this.contentTemplate = "<v style = LabelWinBackGround;>\r\n                        <f>\r\n                        <t text=[loc:736];>\r\n                        <f>\r\n                    </v>\r\n                    <p space=10>\r\n                    <h>\r\n                        <v style = LabelWinBackGround;>\r\n                        <f>\r\n                        <t text=&condition_txt;>\r\n                        <f>\r\n                        </v>\r\n                    </h><f>";
        this.nextLevelTemplate = "<t text=[loc:738];> \r\n                    <v style = LabelWinBackGround;height=15%>\r\n                        <f>\r\n                        <t  text=[loc:739];>\r\n                        <f>\r\n                        </v>";
    }

    protected override bool IsContainsHelpBtn()
    {
        return false;
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.shrooms_treasury;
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
        // m_UpdateWnd stays null until Init, so before that Draw only draws the base.
        if (this.m_UpdateWnd != null)
        {
            this.m_UpdateWnd.Draw();
        }

        base.Draw();
    }

    internal override void Init(object state)
    {
        World.lastLocation = ScreenId.mansion;
        // Music starts here only if loading has already finished.
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            this.InitMusic(this.m_BgMusicClipName);
        }

        this.m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_TREASURY_SHROOMS));
        // Depends on the window created just above for the back button's position.
        this.m_BackBtn.Rect = this.m_UpdateWnd.GetBackRect();
    }

    internal override void ShowHUD()
    {
    }

    public override string GetContent(System.Collections.Generic.Dictionary<string, string> dic)
    {
        int level = this.m_Char.GetBuildingLevel(BuildingType.shrooms_treasury);
        System.Collections.Generic.Dictionary<string, string> levelData = BuildingLevelTable.GetLevelData(BuildingType.shrooms_treasury, level);
        string conditionText = Locale.GetText(ClientTextId.LBL_SHROOMS_DESC_2_1);
        // Only levels 1 and 2 add extra entries; every other level keeps the DESC_2_1 text.
        switch (level)
        {
            case 1:
                conditionText = Locale.GetText(ClientTextId.LBL_SHROOMS_DESC_2_2);
                dic.Add("count_s", "[f:font_6][c:#dc66c2ff]" + levelData["saves_money2"]);
                // The "param_date" key is given the character's nickname.
                dic.Add("param_date", this.m_Char.nickName);
                break;
            case 2:
                conditionText = Locale.GetText(ClientTextId.LBL_SHROOMS_DESC_2_3);
                dic.Add("prcnt", levelData["saves_money2_percent"] + "%");
                // Multiplying before dividing keeps precision; for example, 333 undug and 15
                // percent gives 333*15/100 = 49. long.Parse throws if the percent entry is not a
                // number.
                long saved = this.m_Char.GetUndugMushrooms() * long.Parse(levelData["saves_money2_percent"]) / 100L;
                dic.Add("param_count_shrooms", "[f:font_6]" + saved.ToString());
                dic.Add("param_date", this.m_Char.nickName);
                break;
        }

        // Dictionary.Add throws on duplicate keys, so dic must arrive without any of the keys
        // added here.
        dic.Add("condition_txt", conditionText);
        // At the maximum level, m_lvl shows the current level and the next-level section is left
        // out.
        if (level == BuildingLevelTable.GetMaxLevel(BuildingType.shrooms_treasury))
        {
            dic.Add("m_lvl", level.ToString());
            return this.contentTemplate;
        }

        // Below the maximum, m_lvl is the next level and value comes from this level's money2
        // entry.
        dic.Add("m_lvl", (level + 1).ToString());
        dic.Add("value", "[f:font_6]" + levelData["money2"]);
        return this.contentTemplate + this.nextLevelTemplate;
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        // Returns null until Init has created the window.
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
