/// <summary>
/// Shows the forge screen. Init builds a ForgeDesignLayout sized to the base window and places the
/// back button from it. Draw paints that layout and then the base screen, and the top and side HUD
/// panels are hidden. Init must run before Draw, because layout is used without a null check.
/// </summary>
internal class ForgeScreen : ScreenBase
{
    private ForgeDesignLayout layout;

    public ForgeScreen()
    {
    }

    internal override void Draw()
    {
        this.layout.Draw();
        base.Draw();
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.forge;
        }
    }

    internal override void Show(bool bShow)
    {
    }

    internal override void ShowHUD()
    {
        World.Instance.EventController.SetTopPanelVisible(false);
        World.Instance.EventController.SetSidePanelVisible(false);
    }

    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    internal override void Init(object state)
    {
        this.layout = new ForgeDesignLayout();
        this.layout.Rect = World.BaseWindowRect;
        // The back button takes the layout's template rect, so the layout must have its Rect
        // assigned first.
        this.m_BackBtn.Rect = this.layout.DesignRectTemplate.ScreenRect;
    }

    /// <summary>
    /// Returns m_UpdateWnd's canvas rather than the layout, or null while m_UpdateWnd is unset.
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
