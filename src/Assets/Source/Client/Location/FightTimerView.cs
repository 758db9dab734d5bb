/*
 * Shows a fight countdown in an HTML-laid-out panel, with the countdown Label inserted as element
 * 0 and the reason text placed above it. Update sets the time text and keeps the panel's
 * visibility in step with the hidden flag, while Draw renders only while the view is visible. The
 * constructor stores the instance and the exit callback in static fields, so OnFightTimerChanged
 * acts on the most recently built view: any timer kind other than fight_timer hides it and calls
 * the callback with null arguments.
 */
using System;
using IxtaFen;
using UnityEngine;
using System.Collections.Generic;

internal partial class FightTimerView
{
    private NotOpponentCanvas _PropertyViewer;
    private Label LabelCountDown;
    private bool notVisible;
    /// <summary>
    /// Shared by all instances; each constructor overwrites it.
    /// </summary>
    private static EventHandler onExit;
    private static FightTimerView _this;

    internal FightTimerView(Rect rc, bool active, string reason, EventHandler clb)
    {
        this._PropertyViewer = new NotOpponentCanvas();
        this._PropertyViewer.Rect = rc;
        LabelCountDown = new Label();
        LabelCountDown.Text = "--:--";
        ResourceCallback fontCallback = new ResourceCallback(
            new LoadCallback(OnFontLoaded),
            null);
        this.LabelCountDown.Font = (Font)ResourceCache.Load(GetFontName(), fontCallback);
        LabelCountDown.TextColor = new Color(0.977612f, 0.4742148f, 0.4742148f, 1f);
        LabelCountDown.Alignment = TextAnchor.MiddleCenter;
        LabelCountDown.Style = StyleSkinManager.GetStyle("label", null);
        LabelCountDown.HandleClick = false;
        // Earlier instances stop receiving timer-change notifications from here on.
        _this = this;
        onExit = clb;
        this.notVisible = !active;

        // Key 0 in HTMLElements matches the eid=0 placeholder in the markup from GetHTML, which is
        // where the countdown label is placed.
        ElementClickInfo elem_1 = new ElementClickInfo();
        elem_1.element = LabelCountDown;
        elem_1.Index = 0;

        _PropertyViewer.HTMLContent.HandleClick = false;
        _PropertyViewer.HTMLContent.HTMLElements = new Dictionary<int, ElementClickInfo>();
        _PropertyViewer.HTMLContent.HTMLElements.Add(0, elem_1);

        // start!
        _PropertyViewer.Visible = true;
        // The panel is made visible even when active is false; Draw and Update still hide it
        // through notVisible.
        _PropertyViewer.HTMLContent.HtmlText = GetHTML(reason);
    }

    internal bool Visible
    {
        get { return !notVisible; }
    }

    private string GetHTML(string reason)
    {
        // The 800x480 layout differs only in dropping the extra <f> tag before the countdown
        // element; the reason is concatenated into the markup unchanged.
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen800x480)
        {
            return "<v>\r\n                   <f>\r\n                   <h height=2%><f><t font=" + GetFontName() + ";text=" + reason +
                   ";><f></h>\r\n                   <f>\r\n                   <h height=2%><f><t text=[loc:937];><f>\r\n                   <e eid=0; width=35%;><f></h>\r\n                   <f>\r\n                   </v>";
        }
        return "<v>\r\n                 <f>\r\n                 <h height=2%><f><t font=" + GetFontName() + ";text=" + reason +
               ";><f></h>\r\n                <f>\r\n                 <h height=2%><f><t text=[loc:937];><f>\r\n                 <f><e eid=0; width=35%;><f></h>\r\n                <f>\r\n                </v>";
    }

    internal void Update(string time)
    {
        LabelCountDown.Text = time;
        if (!notVisible)
        {
            _PropertyViewer.Visible = true;
        }
        else
        {
            _PropertyViewer.Visible = false;
        }
    }
    
    internal void Draw()
    {
        if (notVisible == false)
        {
            _PropertyViewer.Draw();
        }
    }

    /// <summary>
    /// Marks the view hidden before calling the exit callback, so a following Draw renders nothing.
    /// </summary>
    internal static void OnFightTimerChanged(TimerKind tm)
    {
        if (tm != TimerKind.fight_timer)
        {
            _this.notVisible = true;
            onExit(null, null);
        }
    }

    internal void Delete()
    {
        _PropertyViewer.Delete();
    }
} //FightTimerView
