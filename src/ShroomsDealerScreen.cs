internal partial class ShroomsDealerScreen : ScreenBase
{
    /// <summary>
    /// Static, so it is shared by every instance. When true, page 2 draws the market add canvas
    /// instead of the plain add canvas.
    /// </summary>
    public static bool OnlyMarket = false;

    private DealerCanvas dealerCanvas;

    private ShroomsDealerWelcomeCanvas welcomeCanvas;

    private ShroomsDealerAddCanvas addCanvas;

    private ShroomsDealerAddMarketCanvas addMarketCanvas;

    private ShroomsDealerEarnCanvas earnCanvas;

    private ShroomsDealerAddGoldCanvas addGoldCanvas;

    private System.Collections.Generic.Dictionary<int, int> intMap1;

    private System.Collections.Generic.Dictionary<int, int> intMap2;

    private System.Collections.Generic.Dictionary<int, int> intMap3;

    private System.Collections.Generic.Dictionary<int, int> intMap4;

    private System.Collections.Generic.Dictionary<int, string> stringMap;

    private SpriteAnimationClip animationClip;

    private bool enabledFlag;

    /// <summary>
    /// Starts at 1. Draw maps 1 to the welcome canvas, 2 to the add canvas plus the balloon, 3 to
    /// add-gold and 4 to earn; any other value draws only the dealer canvas and the base screen.
    /// </summary>
    private int currentPage;

    private int intValue1;

    private int intValue2;

    private int intValue3;

    private int intValue4;

    /// <summary>
    /// The balloon is drawn only on page 2, and only if Init built its elements because this flag
    /// was true at that point.
    /// </summary>
    private bool showBaloon;

    private IxtaFen.DrawTextureGraphics baloonGraphics;

    private IxtaFen.HTMLContent baloonHtml;

    public ShroomsDealerScreen()
    {
        this.enabledFlag = true;
        this.currentPage = 1;
    }

    /// <summary>
    /// The dealer canvas is drawn first on every page, so page content comes after it in the draw
    /// order.
    /// </summary>
    internal override void Draw()
    {
        this.dealerCanvas.Draw();
        switch (this.currentPage)
        {
            case 1:
                if (this.welcomeCanvas != null)
                {
                    this.welcomeCanvas.Draw();
                }

                break;
            case 2:
                if (ShroomsDealerScreen.OnlyMarket)
                {
                    this.addMarketCanvas.Draw();
                }
                else
                {
                    this.addCanvas.Draw();
                }

                if (this.showBaloon)
                {
                    if (this.baloonGraphics != null)
                    {
                        this.baloonGraphics.Draw();
                    }

                    if (this.baloonHtml != null)
                    {
                        this.baloonHtml.Draw();
                    }
                }

                break;
            case 3:
                if (this.addGoldCanvas != null)
                {
                    this.addGoldCanvas.Draw();
                }

                break;
            case 4:
                if (this.earnCanvas != null)
                {
                    this.earnCanvas.Draw();
                }

                break;
        }

        base.Draw();
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.shrooms;
        }
    }

    internal override void Show(bool bShow)
    {
    }

    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    /// <summary>
    /// Unlike Init, WakeUp restarts the music without checking the load state.
    /// </summary>
    internal override void WakeUp()
    {
        this.InitMusic(this.m_BgMusicClipName);
    }

    internal override void Init(object state)
    {
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            this.InitMusic(this.m_BgMusicClipName);
        }

        this.dealerCanvas = new DealerCanvas();
        this.dealerCanvas.Rect = World.BaseWindowRect;
        // The back button rect comes from the dealer canvas template, which is why the canvas gets
        // its Rect on the line before.
        this.m_BackBtn.Rect = this.dealerCanvas.DesignRectTemplate.ScreenRect;
        ResourceCallback addIconCallback = new ResourceCallback(new LoadCallback(this.OnAddIconLoaded), null);
        ResourceCallback backIconCallback = new ResourceCallback(new LoadCallback(this.OnBackIconLoaded), null);
        // Both buttons get their dialog styles before their icons and texts are assigned below.
        IxtaFen.DialogButtonManager.SetButtonStyle(this.dealerCanvas.ButtonColored, DialogButton.Ok);
        IxtaFen.DialogButtonManager.SetButtonStyle(this.dealerCanvas.ButtonColored_1, DialogButton.Back);
        // Each icon load carries its own callback, so OnAddIconLoaded and OnBackIconLoaded each
        // handle their own button's texture.
        this.dealerCanvas.ButtonColored.Icon = (UnityEngine.Texture2D)ResourceCache.Load(this.dealerCanvas.ButtonColored.m_IconName, addIconCallback);
        this.dealerCanvas.ButtonColored_1.Icon = (UnityEngine.Texture2D)ResourceCache.Load(this.dealerCanvas.ButtonColored_1.m_IconName, backIconCallback);
        this.btv();
        // showBaloon is read after btv() has run. When it is false, baloonGraphics and baloonHtml
        // stay null, and Draw's null checks skip them.
        if (this.showBaloon)
        {
            this.baloonGraphics = new IxtaFen.DrawTextureGraphics();
            this.baloonGraphics.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Absolute;
            this.baloonGraphics.Rect = this.dealerCanvas.DesignRect_Baloon.ScreenRect;
            ResourceCallback baloonCallback = new ResourceCallback(new LoadCallback(this.OnBaloonLoaded), null);
            this.baloonGraphics.Texture = (UnityEngine.Texture2D)ResourceCache.Load("dealer_baloon", baloonCallback);
            // RectOffset takes left, right, top and bottom in that order, so the left border is 30
            // and the others are 20.
            this.baloonGraphics.set_border(new UnityEngine.RectOffset(30, 20, 20, 20));
            this.baloonHtml = new IxtaFen.HTMLContent();
            this.baloonHtml.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Absolute;
            this.baloonHtml.Rect = this.dealerCanvas.DesignRect_HTML.ScreenRect;
        }

        this.dealerCanvas.ButtonColored.Text = Locale.GetText(ClientTextId.BTN_ADD);
        this.dealerCanvas.ButtonColored.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(this.buu);
        this.dealerCanvas.ButtonColored_1.Text = Locale.GetText(ClientTextId.BTN_BACK);
        this.dealerCanvas.ButtonColored_1.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(this.OnDealerBackClick);
        // OnGetResultPlay(string.Empty) is also called in OnDestroy, so both entering and leaving
        // the screen pass an empty string.
        World.Instance.OnGetResultPlay(string.Empty);
        this.CreateWelcomeCanvas();
        this.CreateAddCanvas();
        this.CreateAddGoldCanvas();
        this.CreateEarnCanvas();
        // All four sub-canvases are created before the start page is shown and the dealer
        // animation plays, so those steps find them in place.
        this.ShowStartPage(false);
        this.PlayDealerAnimation();
        this.dealerCanvas.WindowEx.TitleText = Locale.GetText(ClientTextId.WND_CAPTION_SHROOMS_DEALER);
    }

    internal override void ShowHUD()
    {
    }

    /// <summary>
    /// Reads a static java.lang.String field through JNI: it looks up the field ID with the String
    /// type signature and wraps the returned object reference in jvalue.l. It works only where
    /// AndroidJNI is available.
    /// </summary>
    private UnityEngine.jvalue ReadStaticStringField(System.IntPtr classPtr, string fieldName)
    {
        System.IntPtr fieldId = UnityEngine.AndroidJNI.GetStaticFieldID(classPtr, fieldName, "Ljava/lang/String;");
        return new UnityEngine.jvalue() { l = UnityEngine.AndroidJNI.GetStaticObjectField(classPtr, fieldId) };
    }

    protected override void OnDestroy()
    {
        World.Instance.OnGetResultPlay(string.Empty);
        // StopCoroutine with a string stops only coroutines that were started on World by that
        // same name.
        World.Instance.StopCoroutine("CheckBalance");
        if (this.dealerCanvas != null && this.dealerCanvas.AnimationsGUI != null)
        {
            this.dealerCanvas.AnimationsGUI.Delete();
        }

        this.dealerCanvas.DrawTextureAnimBg.Delete();
        AnimationCleaner.UnloadAllClips();
    }

    /// <summary>
    /// Returns the dealer canvas itself, which is null until Init runs.
    /// </summary>
    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return this.dealerCanvas;
    }
}
