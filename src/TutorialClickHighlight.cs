internal partial class TutorialClickHighlight : TBaseAction
{
    private bool clickFlag;

    private UnityEngine.Texture2D shadowTexture;

    private IxtaFen.ArrowTutorialElement arrow;

    /// <summary>
    /// Built only when m_GUIArrowTarget_1 is set. It uses the first arrow's placement setting and
    /// arrow type.
    /// </summary>
    private IxtaFen.ArrowTutorialElement secondArrow;

    /// <summary>
    /// Holds the last element looked up, so it is the second target when both names are set.
    /// </summary>
    private IxtaFen.ElementBase targetElement;

    private bool readyFlag;

    public TutorialClickHighlight()
    {
    }

    /// <summary>
    /// While WaitScreen is set and GameStateHolder is hidden, the window is raised to the front on
    /// every frame after it is drawn.
    /// </summary>
    internal override void Draw()
    {
        if (this.m_Window != null)
        {
            this.m_Window.Draw();
            if (this.m_et.WaitScreen && !World.Instance.GameStateHolder.IsVisible())
            {
                UnityEngine.GUI.BringWindowToFront(this.m_Window.WindowID);
            }
        }

        base.Draw();
    }

    /// <summary>
    /// et is stored in m_et first because all later lookups read m_et. m_Window is cleared so that
    /// InitWindow creates it fresh.
    /// </summary>
    protected override void Start(ElementTutorial et)
    {
        this.m_et = et;
        this.m_Window = null;
        this.shadowTexture = new UnityEngine.Texture2D(1, 1, UnityEngine.TextureFormat.ARGB32, false);
        this.shadowTexture.name = "TGUIClick";
        this.shadowTexture.SetPixel(0, 0, new UnityEngine.Color(0.0f, 0.0f, 0.0f, ALPHA_SHADOW));
        this.shadowTexture.Apply();
        UnityEngine.Rect arrowRect;
        arrowRect = new UnityEngine.Rect();
        UnityEngine.Rect secondArrowRect;
        secondArrowRect = new UnityEngine.Rect();
        if (!(this.m_et.m_GUIArrowTarget == string.Empty))
        {
            switch (this.m_et.m_PlacementGUITarget)
            {
                // The canvas and HUD rects are shifted by the base window offset only on the
                // scaled axis. For example, width mode with BaseWindowRect.x 80 and ScreenRect.x
                // 200 gives an arrow x of 120.
                case PlacementTarget.canva:
                    // The found element is used directly, so the screen must have a canvas and the
                    // name must resolve on it.
                    this.targetElement = World.GetCurrentScreen().GetScreenCanvas().FindElement(this.m_et.m_GUIArrowTarget);
                    arrowRect = this.targetElement.ScreenRect;
                    if (World.GetScaleMode() == ScaleAxis.width)
                    {
                        arrowRect.x -= World.BaseWindowRect.x;
                    }

                    if (World.GetScaleMode() == ScaleAxis.height)
                    {
                        arrowRect.y -= World.BaseWindowRect.y;
                    }

                    break;
                case PlacementTarget.hud:
                    this.targetElement = World.GetCurrentScreen().GetHud().FindElement(this.m_et.m_GUIArrowTarget);
                    arrowRect = this.targetElement.ScreenRect;
                    if (World.GetScaleMode() == ScaleAxis.width)
                    {
                        arrowRect.x -= World.BaseWindowRect.x;
                    }

                    if (World.GetScaleMode() == ScaleAxis.height)
                    {
                        arrowRect.y -= World.BaseWindowRect.y;
                    }

                    break;
                case PlacementTarget.screenbase:
                    this.targetElement = World.GetCurrentScreen().GetScreenSpecific(this.m_et.m_GUIArrowTarget);
                    if (this.targetElement != null)
                    {
                        // Screen-specific targets use Rect rather than ScreenRect and subtract the
                        // base window offset on both axes, whatever the scale mode.
                        arrowRect.x = this.targetElement.Rect.x - World.BaseWindowRect.x;
                        arrowRect.y = this.targetElement.Rect.y - World.BaseWindowRect.y;
                        arrowRect.width = this.targetElement.Rect.width;
                        arrowRect.height = this.targetElement.Rect.height;
                    }

                    break;
            }

            this.arrow = new IxtaFen.ArrowTutorialElement();
            this.arrow.ArrowType = this.m_et.m_ArrowToObject;
            this.arrow.TargetRect = arrowRect;
        }

        // The second arrow repeats the same lookup with m_GUIArrowTarget_1 under the same
        // placement setting.
        if (!(this.m_et.m_GUIArrowTarget_1 == string.Empty))
        {
            switch (this.m_et.m_PlacementGUITarget)
            {
                case PlacementTarget.canva:
                    this.targetElement = World.GetCurrentScreen().GetScreenCanvas().FindElement(this.m_et.m_GUIArrowTarget_1);
                    secondArrowRect = this.targetElement.ScreenRect;
                    if (World.GetScaleMode() == ScaleAxis.width)
                    {
                        secondArrowRect.x -= World.BaseWindowRect.x;
                    }

                    if (World.GetScaleMode() == ScaleAxis.height)
                    {
                        secondArrowRect.y -= World.BaseWindowRect.y;
                    }

                    break;
                case PlacementTarget.hud:
                    this.targetElement = World.GetCurrentScreen().GetHud().FindElement(this.m_et.m_GUIArrowTarget_1);
                    secondArrowRect = this.targetElement.ScreenRect;
                    if (World.GetScaleMode() == ScaleAxis.width)
                    {
                        secondArrowRect.x -= World.BaseWindowRect.x;
                    }

                    if (World.GetScaleMode() == ScaleAxis.height)
                    {
                        secondArrowRect.y -= World.BaseWindowRect.y;
                    }

                    break;
                case PlacementTarget.screenbase:
                    this.targetElement = World.GetCurrentScreen().GetScreenSpecific(this.m_et.m_GUIArrowTarget_1);
                    if (this.targetElement != null)
                    {
                        secondArrowRect.x = this.targetElement.Rect.x - World.BaseWindowRect.x;
                        secondArrowRect.y = this.targetElement.Rect.y - World.BaseWindowRect.y;
                        secondArrowRect.width = this.targetElement.Rect.width;
                        secondArrowRect.height = this.targetElement.Rect.height;
                    }

                    break;
            }

            this.secondArrow = new IxtaFen.ArrowTutorialElement();
            this.secondArrow.ArrowType = this.m_et.m_ArrowToObject;
            this.secondArrow.TargetRect = secondArrowRect;
        }

        this.InitWindow("label", new UnityEngine.GUI.WindowFunction(this.DrawHighlightWindow), false);
        // With WaitScreen, readiness is deferred: OnScreenChanged is registered and Start returns
        // without calling SetReady or StartDone.
        if (et.WaitScreen)
        {
            World.AddScreenChangedListener(new System.EventHandler(this.OnScreenChanged));
            return;
        }

        // Otherwise the action is marked ready and start completion is reported at once, in that
        // order.
        this.SetReady();
        this.StartDone();
    }

    /// <summary>
    /// Removing with a new delegate instance works because delegates compare equal when their
    /// target and method match.
    /// </summary>
    protected override void Stop()
    {
        this.Notify(null, null);
        World.RemoveScreenChangedListener(new System.EventHandler(this.OnScreenChanged));
    }

    internal override void ResetLocks()
    {
        this.m_Stop = true;
    }
}
