internal partial class TapScreenTutorialAction : TBaseAction
{
    private bool tapFlag;

    /// <summary>
    /// A one-pixel texture that Start fills with black at ALPHA_SHADOW opacity.
    /// </summary>
    private UnityEngine.Texture2D shadowTexture;

    private IxtaFen.ArrowTutorialElement arrow = null;

    private IxtaFen.ElementBase targetElement = null;

    private Scene scene;

    public TapScreenTutorialAction()
    {
    }

    internal override void Draw()
    {
        if (this.m_Window != null)
        {
            this.m_Window.Draw();
        }

        base.Draw();
    }

    /// <summary>
    /// Runs CallFuncInit, builds the shadow texture, aims an arrow at the named target, then opens
    /// the tap window and raises the target through BringToFront with OnTargetClicked as its
    /// handler.
    /// </summary>
    protected override void Start(ElementTutorial et)
    {
        if (!(et.CallFuncInit == string.Empty))
        {
            World.GetCurrentScreen().CallFunc(et.CallFuncInit);
        }

        this.shadowTexture = new UnityEngine.Texture2D(1, 1, UnityEngine.TextureFormat.ARGB32, false);
        this.shadowTexture.name = "TTapScreenEx";
        this.shadowTexture.SetPixel(0, 0, new UnityEngine.Color(0.0f, 0.0f, 0.0f, ALPHA_SHADOW));
        // Apply is needed for the SetPixel change to reach the texture used for drawing.
        this.shadowTexture.Apply();
        UnityEngine.Rect arrowRect;
        arrowRect = new UnityEngine.Rect();
        // When the target name is empty, no arrow is created and arrowRect goes unused.
        if (!(et.m_GUIArrowTarget == string.Empty))
        {
            if (World.UseDebugLog)
            {
                UnityEngine.Debug.LogError(" TARGET ----- " + et.m_GUIArrowTarget);
            }

            switch (et.m_PlacementGUITarget)
            {
                case PlacementTarget.canva:
                    if (World.GetCurrentScreen().GetScreenCanvas() == null)
                    {
                        ServerHandler.SendPacketWithHandler(new EndTutorialRequest(), null);
                        return;
                    }

                    this.targetElement = World.GetCurrentScreen().GetScreenCanvas().FindElement(et.m_GUIArrowTarget);
                    arrowRect = this.targetElement.ScreenRect;
                    // Only the position on the scaled axis is multiplied, and size is left alone.
                    // For example, x 100 with a layout scale of 1.5 in width mode becomes 150.
                    if (World.GetScaleMode() == ScaleAxis.width)
                    {
                        arrowRect.x *= World.GetLayoutScale();
                    }

                    if (World.GetScaleMode() == ScaleAxis.height)
                    {
                        arrowRect.y *= World.GetLayoutScale();
                    }

                    break;
                case PlacementTarget.hud:
                    // HUD targets use their ScreenRect without any scale or offset change.
                    this.targetElement = World.GetCurrentScreen().GetHud().FindElement(et.m_GUIArrowTarget);
                    arrowRect = this.targetElement.ScreenRect;
                    break;
                case PlacementTarget.screenbase:
                    this.targetElement = World.GetCurrentScreen().GetScreenSpecific(et.m_GUIArrowTarget);
                    if (this.targetElement == null && World.UseDebugLog)
                    {
                        UnityEngine.Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>   eb==null" + et.m_GUIArrowTarget);
                    }

                    if (World.UseDebugLog)
                    {
                        UnityEngine.Debug.LogError(" 1 TARGET ----- " + et.m_GUIArrowTarget + " " + (this.targetElement == null).ToString());
                    }

                    // If the screen-specific element is not found, arrowRect stays an empty rect
                    // at the origin and the arrow still points there.
                    if (this.targetElement != null)
                    {
                        arrowRect = this.targetElement.ScreenRect;
                        bool isScaled = !(World.GetScaleMode() == ScaleAxis.none);
                        // The base window offset is removed only when some scaling is active and
                        // the tutorial step asks for correction.
                        if (isScaled && et.UseCorrection)
                        {
                            arrowRect.x -= World.BaseWindowRect.x;
                            arrowRect.y -= World.BaseWindowRect.y;
                        }
                    }

                    break;
            }

            this.arrow = new IxtaFen.ArrowTutorialElement();
            // ArrowType is read from m_et, not from the et argument, so m_et must already be set
            // when Start runs.
            this.arrow.ArrowType = this.m_et.m_ArrowToObject;
            this.arrow.TargetRect = arrowRect;
        }

        this.InitWindow("label", new UnityEngine.GUI.WindowFunction(this.DrawTapWindow), false);
        this.BringToFront(et, new System.EventHandler(this.OnTargetClicked));
    }

    /// <summary>
    /// Runs CallFuncClose if set, notifies with null args, then deletes and clears the window so
    /// later Draw calls skip it.
    /// </summary>
    protected override void Stop()
    {
        if (this.m_et.CallFuncClose != string.Empty)
        {
            World.GetCurrentScreen().CallFunc(this.m_et.CallFuncClose);
        }

        this.Notify(null, null);
        if (this.m_Window != null)
        {
            this.m_Window.Delete();
        }

        this.m_Window = null;
    }

    internal override void ResetLocks()
    {
        this.m_Stop = true;
    }
}
