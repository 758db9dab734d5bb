internal partial class WallScreen : ScreenBase
{
    /// <summary>
    /// Markup whose &amp;reach; placeholder is filled from the dictionary when the content is
    /// rendered.
    /// </summary>
    private string contentTemplate;

    private string nextLevelTemplate;

    public WallScreen()
    {
        this.contentTemplate = "    <v style = LabelWinBackGround;>\r\n                          <f>\r\n                          <t text=[loc:757];>\r\n                          <f>\r\n                          </v>\r\n                      <p space=10>\r\n                          <v style = LabelWinBackGround;>\r\n                          <f>\r\n                          <t text= [loc:761] &reach;>\r\n                          <f>\r\n                       </v>\r\n                      <f>";
        this.nextLevelTemplate = "<t text=[loc:762];>\r\n                      <v style = LabelWinBackGround;height=15%>\r\n                          <f>\r\n                          <t  text= [loc:763];>\r\n                          <f>\r\n                          </v>\r\n                      ";
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.Wall;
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

    internal override void ShowHUD()
    {
    }

    internal override void Init(object state)
    {
        // Ensures the last location is the mansion before anything else starts.
        if (World.lastLocation != ScreenId.mansion)
        {
            World.lastLocation = ScreenId.mansion;
        }

        if (ScreenHandler.CurrentState == LoadState.done)
        {
            this.InitMusic(this.m_BgMusicClipName);
        }

        // Fade-in finalization is turned off before the InteriorView is built. The view receives
        // OnScreenGameObject, the "PointWalls" name and OnInteriorReady.
        this.EnableFinalizeFadeIn = false;
        this.m_Interior = new InteriorView(new System.EventHandler(this.OnScreenGameObject), "PointWalls", new System.EventHandler(this.OnInteriorReady));
    }

    /// <summary>
    /// m_ScreenGameObject must already be assigned, because it is dereferenced without a check.
    /// </summary>
    internal override Scene GetScene()
    {
        return this.m_ScreenGameObject.GetComponent<Scene>();
    }

    /// <summary>
    /// The base dialog closes first, then the update window; m_UpdateWnd must exist by this point.
    /// </summary>
    internal override void CloseDlg(bool escape)
    {
        base.CloseDlg(escape);
        this.m_UpdateWnd.CloseDlg();
    }

    internal override bool IsShowBackGroundTxt()
    {
        return false;
    }

    /// <summary>
    /// Building levels are refreshed only once the interior view exists.
    /// </summary>
    internal override void UpdateMansion()
    {
        if (this.m_Interior != null)
        {
            this.m_Interior.RefreshBuildingLevels();
        }
    }

    /// <summary>
    /// Fills curr_lvl, m_lvl, defence and cost from the current level's table row. Because
    /// Dictionary.Add throws on existing keys, dic must not already hold them.
    /// </summary>
    public override string GetContent(System.Collections.Generic.Dictionary<string, string> dic)
    {
        int level = this.m_Char.GetBuildingLevel(BuildingType.wall);
        System.Collections.Generic.Dictionary<string, string> levelData = BuildingLevelTable.GetLevelData(BuildingType.wall, level);
        // MaxLevelParams receives both templates and the building type, and its result is returned
        // unchanged after the dictionary is filled.
        string content = this.MaxLevelParams(this.contentTemplate, this.nextLevelTemplate, BuildingType.wall);
        dic.Add("curr_lvl", level.ToString());
        dic.Add("m_lvl", (level + 1).ToString());
        string defencePercent = levelData["defence_percent"];
        string defence = levelData["defence"];
        // The percent is appended only when it is not "0". For example, defence "20" with percent
        // "5" gives "20+5%", and with percent "0" it stays "20".
        defence += defencePercent == "0" ? string.Empty : "+" + defencePercent + "%";
        dic.Add("defence", defence);
        dic.Add("cost", levelData["money1"].ToString());
        return content;
    }

    /// <summary>
    /// Returns null until m_UpdateWnd is set, since Init here does not create it.
    /// </summary>
    public override IxtaFen.Canvas GetScreenCanvas()
    {
        if (this.m_UpdateWnd != null)
        {
            return this.m_UpdateWnd.GetCanvas();
        }

        return null;
    }
}
