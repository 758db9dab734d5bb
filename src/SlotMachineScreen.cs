/*
 * Builds the scrolling slot panels and the slot machine screen, plus the server packets they use.
 * SlotListPanel and BagSlotPanel each put a SlotToolbar inside a ScrollGroup on a parent canvas
 * and route its click, double-click and expand events to their own handlers. SlotListPanel can
 * also add repeat-arrow buttons. SlotMachineScreen builds a SlotMachineView in Init, wires its
 * spin, stop, bet and currency controls, and asks the server for machine info when it starts
 * without a state. It keeps bet-step lists per currency and, when a win is collected, sends a
 * finish packet once and starts a WinSumAnimator. It sends another finish packet on destroy if a
 * win amount is still set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;
using Canvas = IxtaFen.Canvas;

internal partial class SlotListPanel
{
    /// <summary>
    /// Percent step used by the panel layout; the constructor's 5% inset and the five-way split of
    /// the screen width use the same literal 5.
    /// </summary>
    internal const float PercentScale = 5f;

    /// <summary>
    /// Scroll animation length in seconds; it matches ScrollTransition's default m_Time.
    /// </summary>
    private const float ScrollDuration = 0.15f;
    private int columnItemsCount;

    private ScrollGroup scroll;

    private GUIStyle styleOn;

    private GUIStyle styleOver;

    private ElementBase.ClickEventDelegate scrollLeftClick;

    private ElementBase.ClickEventDelegate scrollRightClick;

    private bool isScrolling;

    private RepeatButtonElement leftButton;

    private RepeatButtonElement rightButton;

    private Canvas parent;

    private float leftMargin;

    private float rightMargin;

    internal SlotToolbar SlotToolbar;

    internal Rect ScreenRect;

    private float slotWidth;

    private GUIStyle selectedStyle;

    private EventHandler slotClick;

    private EventHandler slotDoubleClick;

    private EventHandler slotExpandClick;

    private bool isMoving;

    private float moveTime;

    private bool isResized;

    private int rowCount;

    private Vector2 slotSize;

    private Vector2 slotScale;

    private Rect viewRect;

    private bool isWaiting;

    /// <summary>
    /// Index of the selected toolbar cell; -1 means nothing is selected, and Draw only restores a
    /// selection at 0 or above.
    /// </summary>
    private int selectedSlot;

    internal SlotListPanel(Canvas Parent, Rect rc_percent, Rect screen, int ColumnItemsCount, 
        bool left, bool right, Texture2D selected, EventHandler slotclick, EventHandler slotdblclick, EventHandler slot_expand_click, 
        int rows, bool use_expand, ScrollMode tp_scroll, Vector2 slot_size)
    {
        // Defaults are set before the arguments are copied, so slotSize and rowCount are
        // overwritten just below by slot_size and rows.
        this.leftMargin = 0.5f;
        this.rightMargin = 0.5f;
        this.rowCount = 1;
        this.slotSize = Vector2.zero;
        this.slotScale = Vector2.one;
        this.selectedSlot = -1;

        this.slotSize = slot_size;
        this.rowCount = rows;

        this.slotDoubleClick = slotdblclick;
        this.slotClick = slotclick;
        // In the default mode each slot is one fifth of the screen width; ninefive mode replaces
        // this with the inset toolbar height further down.
        this.slotWidth = screen.width / 5f;
        this.ScreenRect = screen;

        this.parent = Parent;
        this.columnItemsCount = ColumnItemsCount;
      

        this.scrollLeftClick = new ElementBase.ClickEventDelegate(this.OnScrollLeftClick);
        this.scrollRightClick = new ElementBase.ClickEventDelegate(this.OnScrollRightClick);

        this.slotExpandClick = slot_expand_click;
           
        this.scroll = new ScrollGroup(this.parent)
        {
            EventResetPos = new EventHandler(this.OnResetScroll),
            ElementName = "ScrollGroup"
        };
        // The scroll group is placed in percent units (rc_percent) relative to ParentRect, which
        // combines the screen's x and y with the parent canvas's width and height.
        this.scroll.Rect = rc_percent;
        this.scroll.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        ScrollGroup scrollGroup = this.scroll;
        float x = (float)screen.x;
        float y = (float)screen.y;
        Rect rect = this.parent.Rect;
        float width = rect.width;
        Rect rect2 = this.parent.Rect;
        scrollGroup.ParentRect = new Rect(x, y, width, rect2.height);
        this.scroll.Text = "ScrollGroup";
        this.scroll.Color = new Color(1f, 1f, 1f, 1f);

        this.scroll.HorizontalStyle = StyleSkinManager.GetStyle("sprite", null);
        this.scroll.VerticalStyle = StyleSkinManager.GetStyle("sprite", null);
        this.scroll.HandleClick = false;
        this.scroll.Style = StyleSkinManager.GetStyle("scrollview", null);
        // The scroll group must be on the parent before the toolbar is added to it, because the
        // toolbar lives inside the scroll group and not directly on the canvas.
        this.parent.AddElement(this.scroll);

        this.SlotToolbar = new SlotToolbar
        {
            ScrollMode = tp_scroll,
            UseExpand = use_expand,
            SelectedTexture = selected
        };
        this.SlotToolbar.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        this.SlotToolbar.WaitTime = 0.01f;

        this.SlotToolbar.ClickEvent = new ElementBase.ClickEventDelegate(this.OnSlotClick);

        this.SlotToolbar.DoubleClick = new ElementBase.ClickEventDelegate(this.OnSlotDoubleClick);
        this.SlotToolbar.m_EventExpandClick = new ElementBase.ClickEventDelegate(this.OnExpandClick);

        // The toolbar is one row of square cells: its height is the screen height and its width is
        // that height times the column count, before the inset.
        Rect rc = default(Rect);
        rc.height = this.ScreenRect.height;
        rc.width = rc.height * this.columnItemsCount;

        // Insets the toolbar by 5% of its height on every side. Example: height 100 and 4 columns
        // give a 400×100 rect; num = 5, so the toolbar rect becomes x 5, y 5, width 390, height
        // 90.
        float num = 5f * rc.height / 100f;
        rc.x += num;
        rc.y += num;
        rc.width -= 2f * num;
        rc.height -= 2f * num;

        if (tp_scroll == ScrollMode.ninefive)
        {
            // In ninefive mode a slot's width equals the inset toolbar height, which is 90 in the
            // example above.
            this.slotWidth = rc.height;
        }

        
        this.SlotToolbar.Rect = rc;

        this.SlotToolbar.CountButton = this.columnItemsCount;
        this.SlotToolbar.Dimension = this.rowCount;
        // The view rect keeps the inset x, y and width but takes back the full screen height,
        // which is 5, 5, 390, 100 in the example.
        rc.height = screen.height;
        this.scroll.ViewRect = rc;
        this.scroll.AddElement(this.SlotToolbar);

        if (left)
        {
            this.leftButton = new RepeatButtonElement(this.parent);
            this.leftButton.ClickUpEvent = new ElementBase.ClickEventDelegate(this.OnScrollLeftClick);
            // Both arrow textures load asynchronously, and each callback receives rc_percent so
            // the arrow can be placed once its image is available.
            ResourceCallback cb = new ResourceCallback(new LoadCallback(this.OnLeftArrowOffLoaded), rc_percent);
            ResourceCache.Load("sc_arrow_l_on", cb);
            ResourceCallback cb2 = new ResourceCallback(new LoadCallback(this.OnLeftArrowOnLoaded), rc_percent);
            ResourceCache.Load("sc_arrow_l_ov", cb2);
            this.leftButton.isFlipped = false;
        }

        if (right)
        {
            this.rightButton = new RepeatButtonElement(this.parent);
            this.rightButton.ClickUpEvent = new ElementBase.ClickEventDelegate(this.OnScrollRightClick);
            ResourceCallback cb3 = new ResourceCallback(new LoadCallback(this.OnRightArrowOffLoaded), rc_percent);
            // The right arrow loads the same left-arrow textures as the left button; isFlipped set
            // to true below makes it point the other way.
            ResourceCache.Load("sc_arrow_l_on", cb3);
            ResourceCallback cb4 = new ResourceCallback(new LoadCallback(this.OnRightArrowOnLoaded), rc_percent);
            ResourceCache.Load("sc_arrow_l_ov", cb4);
            this.rightButton.isFlipped = true;
        }

        if (tp_scroll == ScrollMode.ninefive)
        {
            // In ninefive mode the scroll group does not scroll at all.
            this.scroll.m_DisableScroll = true;
        }

        // A zero increment means no fixed scroll step is applied.
        this.scroll.ScrollIncrement = new Vector2(0, 0);

        // Sets the initial scroll position through the same handler that the scroll group calls as
        // its EventResetPos.
        this.OnResetScroll(null, null);
    }

    
    
    /// <summary>
    /// Установка/получение индекса выбранного слота в тулбаре
    /// </summary>
    public int SelectedSlot { get { return this.selectedSlot; } set { this.selectedSlot = value; if (this.SlotToolbar != null) this.SlotToolbar.Value = value; } }

    /// <summary>
    /// Converts the arrow image's pixel size into percent of the base window and puts the arrow to
    /// the left of rc_percent, centred vertically. This needs ImgOff to be loaded already. Example:
    /// a 40×60 image on an 800×600 base gives 5% × 10%; with rc_percent x 20, y 50, height 20 the
    /// arrow lands at x 20 − 5 − 0.5 = 14.5 and y 50 + (20 − 10) / 2 = 55.
    /// </summary>
    private void PlaceLeftArrow(Rect rc_percent)
    {
        float num = this.leftButton.ImgOff.width * 100f / World.BaseWindowRect.width;
        float num2 = this.leftButton.ImgOff.height * 100f / World.BaseWindowRect.height;
        float num3 = rc_percent.x - num - this.leftMargin;
        float num4 = (rc_percent.height - num2) / 2f;
        float num5 = rc_percent.y + num4;
        this.leftButton.Rect = new Rect(num3, num5, num, num2);
        this.leftButton.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.parent.AddElement(this.leftButton);
    }

    internal void ApplyFilter(int idx, ItemCategory m_CurrFiltr)
    {
    }

    /// <summary>
    /// Returns the cell rect that TryGetCellRect writes for idx; the method's success flag is not
    /// read.
    /// </summary>
    internal Rect GetSlotRect(int idx)
    {
        Rect result;
        this.SlotToolbar.TryGetCellRect(idx, out result);
        return result;
    }

    /// <summary>
    /// Releasing a button brings the scroll back to its reset position.
    /// </summary>
    internal void ButtonUp(object sender, ElementEventArgs e)
    {
        this.OnResetScroll(null, null);
    }

    /// <summary>
    /// Reapplies the toolbar selection on each draw while a slot is selected.
    /// </summary>
    internal void Draw()
    {
        if (this.selectedSlot > -1)
        {
            this.RestoreSelection();
        }
    }

    /// <summary>
    /// Deletes the arrow buttons, if any, and then the scroll group. The toolbar is not deleted on
    /// its own here; it was added as a child of the scroll group.
    /// </summary>
    internal void Delete()
    {
        if (this.rightButton != null)
        {
            this.rightButton.Delete();
        }
        if (this.leftButton != null)
        {
            this.leftButton.Delete();
        }
        this.rightButton = null;
        this.leftButton = null;
        this.scroll.Delete();
        this.styleOn = null;
        this.styleOver = null;
    }

}
/// <summary>
/// Request that starts a slot machine spin with a bet in one or both currencies.
/// </summary>
internal class StartSlotMachinePacket : Packet
{
    internal StartSlotMachinePacket(int money1, int money2)
    {
        // A zero amount leaves its field out of the form, so a gold-only bet sends just money1.
        if (money1 != 0)
        {
            this.m_form.AddField("money1", money1);
        }
        if (money2 != 0)
        {
            this.m_form.AddField("money2", money2);
        }
    }

    internal override string GetAddUrl()
    {
        return "gambling/start_slot_machine/";
    }

    /// <summary>
    /// No waiting spinner is shown while this request is in flight.
    /// </summary>
    internal override bool IsSendSpinner()
    {
        return false;
    }

    internal override string GetModelName()
    {
        return "slot_machine_result";
    }
}
internal partial class BagSlotPanel
{
    /// <summary>
    /// Same percent step as in SlotListPanel.
    /// </summary>
    internal const float PercentScale = 5f;

    private const float ScrollDuration = 0.15f;

    private int slotCount;

    private ScrollGroup scroll;

    /// <summary>
    /// Scroll position kept by index; it is not set in the code shown here.
    /// </summary>
    private int scrollIndex;

    private RepeatButtonElement leftButton;

    private RepeatButtonElement rightButton;

    private Canvas parent;

    internal SlotToolbar SlotToolbar;

    private bool isMoving;

    private Rect screenRect;

    private float slotWidth;

    private GUIStyle itemStyle;

    private Texture2D selectedTexture;

    private Vector2 slotSize;

    private EventHandler slotClick;

    private EventHandler slotDoubleClick;

    private EventHandler slotExpandClick;

    private bool isScrolling;

    private float moveTime;

    private bool isResized;

    private int rowCount;

    private Rect viewRect;

    private int selectedSlot;

    /// <summary>
    /// Same structure as SlotListPanel, but laid out as a grid five cells wide that scrolls
    /// vertically. It also listens for scroll position changes.
    /// </summary>
    internal BagSlotPanel(Canvas Parent, Rect rc_percent, Rect screen, int CountSlots,
        bool left, bool right, Texture2D selected, Vector2 slot_size, EventHandler slotclick, EventHandler slotdblclick, EventHandler slot_expand_click,
        int rows, bool use_expand, bool slot_constrain, ScrollMode tp_scroll)
    {
        this.rowCount = 1;
        this.selectedSlot = -1;
        this.rowCount = rows;
        this.slotDoubleClick = slotdblclick;
        this.slotClick = slotclick;
        this.slotExpandClick = slot_expand_click;
        this.selectedTexture = selected;
        this.slotSize = slot_size;
        this.slotWidth = this.slotSize.x;
        this.screenRect = screen;
        this.parent = Parent;
        this.slotCount = CountSlots;
        this.scroll = new ScrollGroup(this.parent)
        {
            EventResetPos = new EventHandler(this.OnResetScroll),
            EventChangeScrollPos = new EventHandler(this.OnScrollChanged),
            ElementName = "ScrollGroupMerchant"
        };
        // Widens the scroll area by 3 percent units beyond what the caller passed.
        rc_percent.width += 3f;
        this.scroll.Rect = rc_percent;
        this.scroll.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        ScrollGroup scrollGroup = this.scroll;
        float x = (float)screen.x;
        float y = (float)screen.y;
        Rect rect = this.parent.Rect;
        float width = rect.width;
        Rect rect2 = this.parent.Rect;
        scrollGroup.ParentRect = new Rect(x, y, width, rect2.height);
        this.scroll.Text = "ScrollGroup";
        this.scroll.Color = new Color(1f, 1f, 1f, 1f);

        this.scroll.HorizontalStyle = StyleSkinManager.GetStyle("sprite", null);
        this.scroll.HandleClick = false;
        this.scroll.Style = StyleSkinManager.GetStyle("scrollview", null);
        this.parent.AddElement(this.scroll);

        this.SlotToolbar = new SlotToolbar
        {
            ScrollMode = tp_scroll
        };
        this.SlotToolbar.ElementName = "ItemToolbar";
        this.SlotToolbar.SquareSlots = slot_constrain;
        this.SlotToolbar.UseExpand = use_expand;
            
        this.itemStyle = StyleSkinManager.GetStyle("ButtonInventoryItem", null);

        this.SlotToolbar.Style = this.itemStyle;
        this.SlotToolbar.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
        // A longer WaitTime than SlotListPanel's 0.01.
        this.SlotToolbar.WaitTime = 0.25f;

        this.SlotToolbar.ClickEvent = new ElementBase.ClickEventDelegate(this.OnSlotClick);

        this.SlotToolbar.DoubleClick = new ElementBase.ClickEventDelegate(this.OnSlotDoubleClick);
        this.SlotToolbar.m_EventExpandClick = new ElementBase.ClickEventDelegate(this.OnExpandClick);

        // The grid is five slots wide, and its height is slotSize.y times the number of rows,
        // slotCount / 5 (float division). Example: 80×80 slots and 20 slots give 400 × 320; the
        // inset num is 16, so the toolbar rect is 16, 16, 368, 288.
        Rect rc = default(Rect);
        rc.height = this.slotSize.y * this.slotCount/5;
        rc.width = this.slotSize.x*5;

        float num = 5f * rc.height / 100f;
        // The inset is applied to a copy, so rc stays at origin 0,0 and full width for the view
        // rect below.
        Rect rect3 = rc;
        rect3.x += num;
        rect3.y += num;
        rect3.width -= 2f * num;
        rect3.height -= 2f * num;

        this.SlotToolbar.Rect = rect3;
        this.SlotToolbar.CountButton = this.slotCount;
        this.SlotToolbar.Dimension = this.rowCount;

        // The view rect is as high as the screen, so the scroll group only scrolls when the grid
        // is taller than the screen.
        rc.height = screen.height;

        this.scroll.ViewRect = rc;
        this.scroll.AddElement(this.SlotToolbar);

        // Each scroll step moves 5 units vertically and none horizontally.
        this.scroll.ScrollIncrement = new Vector2(0f, 5);

        // Runs the scroll-change handler once so the panel's state matches the starting position.
        this.OnScrollChanged(null, null);
    }

    /// <summary>
    /// Установка/получение индекса выбранного слота в тулбаре
    /// </summary>
    public int SelectedSlot { get { return this.selectedSlot; } set { this.selectedSlot = value; if (this.SlotToolbar != null) this.SlotToolbar.Value = value; } }

    internal void Draw()
    {
        if (this.selectedSlot > -1)
        {
            this.RestoreSelection();
        }
    }

    /// <summary>
    /// The toolbar is deleted explicitly and cleared first, then the arrow buttons if present, and
    /// the scroll group last.
    /// </summary>
    internal void Delete()
    {
        if (this.SlotToolbar != null)
        {
            this.SlotToolbar.Delete();
        }
        this.SlotToolbar = null;
        this.itemStyle = null;
        this.selectedTexture = null;
        if (this.rightButton != null)
        {
            this.rightButton.Delete();
        }
        if (this.leftButton != null)
        {
            this.leftButton.Delete();
        }
        this.rightButton = null;
        this.leftButton = null;
        this.scroll.Delete();
    }
}
internal partial class SlotMachineScreen : ScreenBase
{
    /// <summary>
    /// Actions that can be held in pendingAction while a win is collected.
    /// </summary>
    private enum SlotAction : int
    {
        invalid,
        prevButton,
        nextButton,
        sliderUp,
        sliderDown,
        spin,
        toggleGold,
        toggleShroo
    }

    private enum BetCurrency : int
    {
        invalid,
        gold,
        shroom
    }

    /// <summary>
    /// The only tutorial step this screen accepts and starts from.
    /// </summary>
    private const int TutorialStep = 44;

    private SlotMachineView view;

    private SlotMashineTape tape;

    /// <summary>
    /// Bet amounts the player can choose in gold, built by BuildBetSteps. betIndex indexes
    /// whichever list belongs to the current currency.
    /// </summary>
    private List<int> goldBets;

    private List<int> shroomBets;

    private BetCurrency currency;

    private int betIndex;

    private LightingController lighting;

    private DoubleSoundPanel doublePanel;

    private WinSumAnimator winSumAnimator;

    private int resultIndex1;

    private int resultIndex2;

    private int resultIndex3;

    private int reelOne;

    private int reelTwo;

    private int reelThree;

    private int stoppedReel;

    private int min_bet_money1;

    private int min_bet_money2;

    private bool win;

    /// <summary>
    /// When true, TryCollectWin adds the win to the character's balance on the client as well as
    /// reporting it to the server.
    /// </summary>
    private bool creditWinLocally;

    private bool isSpinning;

    private bool isStopping;

    private bool canSpin;

    private string combination;

    private int winAmount;

    private int jackpot;

    private int pendingWin;

    internal ClickDelegateHolder stopSlotsCallback;

    internal ClickDelegateHolder spinCallback;

    private EventHandler finishHandler;

    internal int ActiveReel;

    private Packet pendingPacket;

    private SlotAction pendingAction;

    private bool isInitialized;

    /// <summary>
    /// Ensures TryCollectWin sends only one finish packet.
    /// </summary>
    private bool finishSent;

    private static Dictionary<string, int> combinationIndexes;

    /// <summary>
    /// Starting values: the reels are numbered 1 to 3, stoppedReel and ActiveReel are -1, and
    /// spinning is allowed.
    /// </summary>
    public SlotMachineScreen()
    {
        this.goldBets = new List<int>();
        this.shroomBets = new List<int>();
        this.reelOne = 1;
        this.reelTwo = 2;
        this.reelThree = 3;
        this.stoppedReel = -1;
        this.canSpin = true;
        this.combination = string.Empty;
        this.stopSlotsCallback = new ClickDelegateHolder();
        this.spinCallback = new ClickDelegateHolder();
        this.ActiveReel = -1;
    }

    /// <summary>
    /// Draws the view, then the lighting, the double panel and the win-sum animator, each only if
    /// it exists, and then the base screen.
    /// </summary>
    internal override void Draw()
    {
        if (this.view != null)
        {
            this.view.Draw();
        }
        if (this.lighting != null)
        {
            this.lighting.Draw();
        }
        if (this.doublePanel != null)
        {
            this.doublePanel.Draw();
        }
        if (this.winSumAnimator != null)
        {
            this.winSumAnimator.Draw();
        }
        base.Draw();
    }

    /// <summary>
    /// Gives the tutorial the win-table element for the given number.
    /// </summary>
    internal SlotElement GetWinTabEls(int num)
    {
        return this.view.SlotMashineWinTab.GetTutorWintabEls(num);
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.slot_mashine;
        }
    }

    internal override void ShowHUD()
    {
    }
    
    /// <summary>
    /// Music starts only when loading has finished. The StopSlots callback is registered under that
    /// name so it can be found by name.
    /// </summary>
    internal override void Init(object state)
    {
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            World.PlayMusicWithVolume(base.m_BgMusicClipName, true, true, true, 0.4f);
        }
        this.m_CallBackWraps.Add("StopSlots", this.stopSlotsCallback);
        this.view = new SlotMachineView();
        this.view.Rect = World.BaseWindowRect;
        // The second background texture gets a border the size of the base window.
        this.view.DrawTexture_2.set_border(new RectOffset((int)World.BaseWindowRect.width, 0, (int)World.BaseWindowRect.height, 0));
        this.m_BackBtn.Rect = this.view.DesignRectTemplate.ScreenRect;
        // Spin starts disabled, and Init does not enable it.
        this.view.Button_Spin_ex.IsEnabled = false;
        // A null state makes the screen ask the server for machine info, handled by OnMachineInfo.
        // With a non-null state no request is sent here.
        if (state == null)
        {
            Packet packet = new SlotMachinePacket();
            ServerHandler.SendPacketWithHandler(packet, new EventHandler(this.OnMachineInfo));
        }
        this.view.Button_Spin_ex.ClickEvent = new ElementBase.ClickEventDelegate(this.OnSpinClick);
        this.view.Button_Stop_1.ClickEvent = new ElementBase.ClickEventDelegate(this.OnStop1Click);
        this.view.Button_Stop_2.ClickEvent = new ElementBase.ClickEventDelegate(this.OnStop2Click);
        this.view.Button_Stop_3.ClickEvent = new ElementBase.ClickEventDelegate(this.OnStop3Click);
        this.view.Button_Stop_1.AudioClipName = "stopreel1";
        this.view.Button_Stop_2.AudioClipName = "stopreel2";
        this.view.Button_Stop_3.AudioClipName = "stopreel3";
        // Stop buttons stay disabled until reels are spinning.
        this.SetStopButtonsEnabled(false);
        this.doublePanel = new DoubleSoundPanel(this.view.ButtonLeft_bum,
            this.view.ButtonRight_bum, new ElementBase.ClickEventDelegate(this.OnDoubleWon),
            new ElementBase.ClickEventDelegate(this.OnDoubleLost));
        this.view.ButtonTextureEx_Prev.ClickEvent = new ElementBase.ClickEventDelegate(this.OnPrevBetClick);
        this.view.ButtonTextureEx_Next.ClickEvent = new ElementBase.ClickEventDelegate(this.OnNextBetClick);
        this.view.HorizontalSliderFixed.ClickEvent = new ElementBase.ClickEventDelegate(this.OnBetSliderClick);
        this.view.HorizontalSliderFixed.AudioClipName = string.Empty;
        this.view.ButtonTextureEx_Prev.AudioClipName = "bet";
        this.view.ButtonTextureEx_Next.AudioClipName = "bet";
        // Both currency toggles share OnCurrencyClick; their ElementName values, "gold" and
        // "shroom", tell them apart. Gold is selected at start, which matches currency = gold
        // below.
        this.view.ToggleButton_gold.ElementName = "gold";
        this.view.ToggleButton_gold.AudioClipName = "bet";
        this.view.ToggleButton_gold.Value = true;
        this.view.ToggleButton_gold.ClickEvent = new ElementBase.ClickEventDelegate(this.OnCurrencyClick);
        this.view.ToggleButton_shroo.AudioClipName = "bet";
        this.view.ToggleButton_shroo.ElementName = "shroom";
        this.view.ToggleButton_shroo.Value = false;
        this.view.ToggleButton_shroo.ClickEvent = new ElementBase.ClickEventDelegate(this.OnCurrencyClick);
        this.currency = BetCurrency.gold;
        this.view.SlotMashineTape.DrawPreproccess();
        this.lighting = new LightingController();
        this.lighting.AddBarometr(this.view.SlotMashineBarometr);
        this.lighting.AddBarometr(this.view.SlotMashineBarometr_1);
        this.lighting.AddBarometr(this.view.SlotMashineBarometr_2);
        this.lighting.AddBarometr(this.view.SlotMashineBarometr_3);
        this.lighting.AddBarometr(this.view.SlotMashineBarometr_4);
        this.m_Char.AddGoldListener(new StateCallback(this.OnGoldChanged));
        this.m_Char.AddMushroomsListener(new StateCallback(this.OnMushroomsChanged));
        // Token changes are routed to the same handler as gold changes.
        this.m_Char.AddTokensListener(new StateCallback(this.OnGoldChanged));
        this.view.SlotMashineWinTab.JackPotElement = this.view.DrawTexture_JackPotArtefakt;
        // The tutorial step starts only when the FIRST_PART_SLOTMACHINE preference is missing, no
        // tutorial is running, and the character has both gold and tokens above zero.
        if (!World.Instance.Preferences.HasKey("FIRST_PART_SLOTMACHINE") && !m_Char.inTutorial && m_Char.GetGold() > 0 && m_Char.GetTokens() > 0)
        {
            World.StartTutorialStep(TutorialStep);
        }
    }
    /// <summary>
    /// Copies an ArrayList into a List&lt;int&gt;. Each element must be a boxed int, or the foreach
    /// cast throws InvalidCastException.
    /// </summary>
    private List<int> ToIntList(ArrayList imgIdxs)
    {
        List<int> list = new List<int>();
        foreach (int num in imgIdxs)
        {
            list.Add(num);
        }
        return list;
    }

    /// <summary>
    /// Replaces the caller's list with bet steps 1 to 5 times rising powers of ten, capped at half
    /// the balance. The last step is set to moneyCount / 2 once a step reaches or passes it.
    /// Example with 37: half is 18, so steps run 1,2,3,4,5,10 and then 20 becomes 18, giving
    /// [1,2,3,4,5,10,18]. A balance of 0 gives an empty list, and a balance of 1, 2 or 3 gives [1].
    /// </summary>
    private void BuildBetSteps(ref List<int> lst, int moneyCount)
    {
        lst = new List<int>();
        if (moneyCount == 0)
        {
            return;
        }
        if (moneyCount == 1)
        {
            lst.Add(1);
            return;
        }
        int num2 = 1;
        bool flag = false;
        while (!flag)
        {
            for (int i = 1; i < 6; i++)
            {
                lst.Add(i * num2);
                if (i * num2 > moneyCount / 2)
                {
                    lst[lst.Count - 1] = moneyCount / 2;
                    return;
                }
                if (i * num2 == moneyCount / 2)
                {
                    lst[lst.Count - 1] = moneyCount / 2;
                    return;
                }
            }
            num2 *= 10;
        }
    }

    /// <summary>
    /// Returns the bet at betIndex in the list for the given currency, or 0 if that list is empty
    /// or the currency is invalid. betIndex must be within the list's range.
    /// </summary>
    private int GetBet(BetCurrency tp)
    {
        int result = 0;
        switch (tp)
        {
            case BetCurrency.gold:
                if (this.goldBets.Count > 0)
                {
                    result = this.goldBets[this.betIndex];
                }
                break;
            case BetCurrency.shroom:
                if (this.shroomBets.Count > 0)
                {
                    result = this.shroomBets[this.betIndex];
                }
                break;
            default:
                return result;
        }
        return result;
    }

    /// <summary>
    /// Records the action to run after collection, switches off win-table lighting and closes the
    /// double panel. Returns false when there is no win, and then nothing else happens.
    /// </summary>
    private bool TryCollectWin(SlotAction action)
    {
        this.pendingAction = action;
        this.view.SlotMashineWinTab.CurrentTypeLighting = LightingPreset.none;
        this.view.SlotMashineWinTab._jackPotLighting = false;
        if (this.doublePanel.IsActive)
        {
            this.doublePanel.IsActive = false;
        }
        if (this.winAmount > 0)
        {
            // The finish packet is sent at most once per win because finishSent guards it;
            // OnFinishAnswer handles the reply.
            this.pendingWin = 0;
            if (!this.finishSent)
            {
                Packet packet = new SlotMachineFinishPacket();

                ServerHandler.SendPacketWithHandler(packet, new EventHandler(this.OnFinishAnswer));
                this.finishSent = true;
            }
            // The local credit goes to the current currency, so switching currency before
            // collecting changes which balance is credited.
            if (this.creditWinLocally)
            {
                switch (this.currency)
                {
                    case BetCurrency.gold:
                        this.m_Char.SetGold(this.m_Char.GetGold() + this.winAmount);
                        break;
                    case BetCurrency.shroom:
                        this.m_Char.SetMushrooms(this.m_Char.GetMushrooms() + this.winAmount);
                        break;
                }
            }
            // The animator counts from the win amount down to its negative over the win, calling
            // OnWinSumStep on each step and OnWinSumDone at the end.
            this.winSumAnimator = new WinSumAnimator(this.winAmount, -this.winAmount, new ElementBase.ClickEventDelegate(this.OnWinSumDone), new ElementBase.ClickEventDelegate(this.OnWinSumStep));
            return true;
        }
        return false;
    }

    private void OnCloseStep(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Back is ignored until the reel tape has stopped.
    /// </summary>
    protected override void Back(object sender, ElementEventArgs e)
    {
        if (this.view.SlotMashineTape.IsStoped())
        {
            base.Back(sender, e);
        }
    }
    /// <summary>
    /// Every requested step maps to the same start step, 44.
    /// </summary>
    internal override int GetStartStepTutorial(int step)
    {
        return TutorialStep;
    }
    protected override bool IsPossibleTutorStep(int step)
    {
        switch (step)
        {
            case TutorialStep:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the "comb_" prefix and parses the rest, so "comb_3" gives 3. Text that cannot be
    /// parsed gives 0, because int.TryParse sets its out value to 0 on failure, replacing the
    /// initial 9.
    /// </summary>
    private int ParseCombination(string comb)
    {
        string s = comb.Replace("comb_", string.Empty);
        int result = 9;
        int.TryParse(s, out result);
        return result;
    }

    /// <summary>
    /// Advances the reel tape every frame before the base update runs.
    /// </summary>
    internal override void Update()
    {
        if (this.view != null)
        {
            this.view.SlotMashineTape.Update();
        }
        base.Update();
    }

    /// <summary>
    /// Marks the character ready again. If a win amount is still set, a finish packet is sent
    /// without a handler; finishSent is not checked here.
    /// </summary>
    protected override void OnDestroy()
    {
        this.m_Char.isReady = true;
        if (this.winAmount > 0)
        {
            Packet packet = new SlotMachineFinishPacket();
            ServerHandler.SendPacket(packet);
        }
        if (this.doublePanel != null)
        {
            this.doublePanel.IsActive = false;
        }
        if (this.lighting != null)
        {
            this.lighting.Delete();
        }
        // The tape and the first texture are deleted before the view itself.
        this.view.SlotMashineTape.Delete();
        this.view.DrawTexture.Delete();
        this.view.Delete();
    }

    public override Canvas GetScreenCanvas()
    {
        return this.view;
    }
}
/// <summary>
/// Holds data for one scroll animation: the target group, a size, a completion callback and a
/// duration.
/// </summary>
internal class ScrollTransition
{
    public ScrollGroup m_ScrollGroup;

    public Vector2 m_Size;

    public EventHandler m_Clb;

    public float m_Time;

    public ScrollTransition()
    {
        this.m_Size = Vector2.zero;
        // Default duration 0.15 s, the same as the panels' ScrollDuration.
        this.m_Time = 0.15f;
    }
}
/// <summary>
/// Request for the shrooms cave timer; it carries no form fields.
/// </summary>
internal class ShroomsCaveTimerPacket : Packet
{
    internal ShroomsCaveTimerPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "shrooms_cave/timer/";
    }

    internal override string GetModelName()
    {
        // The model name lists two names separated by a semicolon.
        return "current_user;user";
    }
}
