/*
 * Abstract base for game screens: it builds the back and help buttons, fades each new screen in
 * from black, draws the HUD, dialogs and tooltip each GUI pass, and creates screens by id. The
 * dialog registry is static, so every screen shares it. OpenDialog only enqueues a
 * DialogPolicyItem; Update later moves queued items into m_dialogList. Draw renders them, and
 * closing goes through OnClose or RemoveDialog. RemoveDialog queues ids that Draw destroys only
 * during a Layout event. The constructor calls virtual members (IsContainsBackBtn, ScreenID,
 * GetTimeFadeIn, IsContainsHelpBtn) before the derived constructor body runs, so their overrides
 * must not rely on derived fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal abstract partial class ScreenBase
{
    internal UnityEngine.GameObject m_Current;
    private bool dbg;
    /// <summary>
    /// While true, Update stops moving queued dialogs into the shared list; they wait in m_DldQueue
    /// until it is cleared.
    /// </summary>
    internal static bool m_LockDlg;
    /// <summary>
    /// Created only when IsContainsBackBtn returns true at construction time; Draw calls it
    /// whenever IsContainsBackBtn returns true.
    /// </summary>
    protected IxtaFen.Button m_BackBtn;
    /// <summary>
    /// Stays null in the constructor while the player is in the tutorial; Draw creates it on the
    /// first pass after IsContainsHelpBtn turns true.
    /// </summary>
    protected IxtaFen.Button m_HelpBtn;
    /// <summary>
    /// Fade duration in seconds, from GetTimeFadeIn; Draw divides each frame's delta time by it to
    /// reduce the overlay alpha.
    /// </summary>
    protected float m_CurrTimeFideIn;
    protected bool m_UseFadeIn;
    /// <summary>
    /// Current overlay colour; only its alpha changes, falling from 1 toward 0 while the fade runs.
    /// </summary>
    protected Color m_ColorFadeIn;
    /// <summary>
    /// When false, Draw neither lowers the alpha nor ends the fade, so the overlay holds at its
    /// current opacity.
    /// </summary>
    private bool m_EnableFinalizeFadeIn;
    private Texture2D m_FadeInTexture;
    /// <summary>
    /// Elements keyed by name; GetScreenSpecific runs an element's evt callback before returning
    /// it.
    /// </summary>
    protected Dictionary<string, ScreenElement> m_ScreenSpecificElements;
    /// <summary>
    /// Shared by every screen: dialog policies keyed by window id, filled by Update and emptied by
    /// OnClose or by the removal pass in Draw.
    /// </summary>
    protected static Dictionary<int, DialogPolicy> m_dialogList;
    /// <summary>
    /// Pending dialogs from OpenDialog, drained by Update.
    /// </summary>
    internal static Queue<DialogPolicyItem> m_DldQueue;
    /// <summary>
    /// Ids from RemoveDialog, destroyed and removed from m_dialogList only during a Layout event in
    /// Draw.
    /// </summary>
    private static Queue<int> RemoveQueue;
    protected Dictionary<string, ClickDelegateHolder> m_CallBackWraps;
    /// <summary>
    /// Invoked by CallFunc with null sender and null arguments.
    /// </summary>
    protected Dictionary<string, EventHandler> m_CallFuncs;
    /// <summary>
    /// Set to a dialog's id when Update adds that dialog; SetActiveDialogId recomputes it. Draw
    /// compares it to 105 to decide whether the tooltip may show over an open message dialog.
    /// </summary>
    private static int activeDialog;
    internal string m_BgMusicClipName;
    /// <summary>
    /// When true, Draw raises each dialog that has a window to the front after drawing it.
    /// </summary>
    internal bool m_WndFront;
    internal InteriorView m_Interior;
    protected PlayerData m_Char;
    protected UnityEngine.GameObject m_ScreenGameObject;
    /// <summary>
    /// Listeners activated through Listen; Destroy deactivates each one.
    /// </summary>
    private List<ListenerBase> m_listens;
    protected BuildingManager m_UpdateWnd;
    public TooltipHolder ToolTipHTML;
    /// <summary>
    /// Markup for a six-button panel; the parametr values param1 to param6 are the sender strings
    /// OnMoreHelpBtnClick switches on.
    /// </summary>
    private string more_help_templ = @"<h><v width=100%;>
      <f>
      <s>
         <h>
            <f>
            <b width=30%; style = ButtonHtmlHelp; parametr=param1; text=[loc:1002]; icon=ib_help;>
            <f>
            <b width=30%; style = ButtonHtmlHelp; parametr=param2; text=[loc:1003]; icon=ib_elder;>
            <f>
            <b width=30%; style = ButtonHtmlHelp; parametr=param3; text=[loc:1004]; icon=ib_arena;>
            <f>
            </h>
            <f>
            <h>
               <f>
               <b width=30%; style = ButtonHtmlHelp; parametr=param4; text=[loc:1005]; icon=ib_guard;>
               <f>
               <b width=30%; style = ButtonHtmlHelp; parametr=param5; text=[loc:1006]; icon=ib_tavern;>
               <f>
               <b width=30%; style = ButtonHtmlHelp; parametr=param6; text=[loc:1007]; icon=ib_cave;>
               <f>
               </h>
               </s>
               <f>
               </v>
            </h></h>";
    /// <summary>
    /// Markup for a single help page; HelpEx fills its empty text= attribute with a locale
    /// reference.
    /// </summary>
    private string screen_help_templ = @"<h><p>
   <f>
   <v>
      <f>
      <i src=ib_guard;>
      <f>
            </v>
      <v>
         <s>
            <v>
               <l>
               <t text=;>
               </v>
               </s>
            </v></h>";
    /// <summary>
    /// Raised by ShowDialogs with the boxed bool as the sender and null arguments.
    /// </summary>
    internal static event EventHandler m_ShowsDlgChanged;

    internal abstract void ShowHUD();

    internal abstract ScreenId ScreenID { get; }

    internal abstract void Show(bool bShow);

    internal abstract int GetStartStepTutorial(int step);

    internal abstract void Init(object state);

    public abstract IxtaFen.Canvas GetScreenCanvas();

    /// <summary>
    /// Sets up the per-instance collections, the optional back button, unblocks and activates the
    /// event controller, and reads the player from the scene object named "world", then hands off
    /// to PostCtor. It needs World.Instance and that scene object to exist.
    /// </summary>
    internal ScreenBase()
    {
        this.m_ColorFadeIn = new Color(0.0f, 0.0f, 0.0f, 1f);
        this.m_EnableFinalizeFadeIn = true;
        this.m_ScreenSpecificElements = new Dictionary<string, ScreenElement>();
        this.m_CallBackWraps = new Dictionary<string, ClickDelegateHolder>();
        this.m_CallFuncs = new Dictionary<string, EventHandler>();
        this.m_BgMusicClipName = string.Empty;
        this.m_WndFront = true;
        this.m_listens = new List<ListenerBase>();
        this.ToolTipHTML = new TooltipHolder();
        if (this.IsContainsBackBtn())
        {
            this.m_BackBtn = new IxtaFen.Button();
            this.m_BackBtn.ElementName = "BackBtn";
            this.m_BackBtn.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Absolute;
            this.m_BackBtn.Color = new Color(1f, 1f, 1f, 1f);
            this.m_BackBtn.LocaleID = ClientTextId.BTN_BACK;
            this.m_BackBtn.Style = StyleSkinManager.GetStyle("ButtonBack", this.m_BackBtn.Style);
            // Clicking the back button goes to the virtual Back, so subclasses that override Back
            // also change this button.
            this.m_BackBtn.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(this.Back);
            this.m_ScreenSpecificElements.Add(this.m_BackBtn.ElementName, new ScreenElement(this.m_BackBtn));
        }
        World.Instance.EventController.SetBlocked(false);
        World.Instance.EventController.SetActive(true);
        this.m_Char = UnityEngine.GameObject.Find("world").GetComponent<World>().Player;
        this.PostCtor();
    }

    /// <summary>
    /// Sets the shared dialog state once per run: empty list and queues, no lock, and -1 meaning no
    /// active dialog.
    /// </summary>
    static ScreenBase()
    {
        ScreenBase.m_LockDlg = false;
        ScreenBase.m_dialogList = new Dictionary<int, DialogPolicy>();
        ScreenBase.m_DldQueue = new Queue<DialogPolicyItem>();
        ScreenBase.RemoveQueue = new Queue<int>();
        ScreenBase.activeDialog = -1;
    }

    internal bool EnableFinalizeFadeIn
    {
        get
        {
            return this.m_EnableFinalizeFadeIn;
        }
        set
        {
            this.m_EnableFinalizeFadeIn = value;
        }
    }

    internal virtual void Reinit()
    {
    }

    internal virtual bool IsSendBlank()
    {
        return true;
    }

    /// <summary>
    /// Builds the 1x1 overlay texture again if Destroy has cleared it, so Draw can still read it.
    /// </summary>
    private Texture2D FadeInTexture
    {
        get
        {
            if (this.m_FadeInTexture == null)
                this.CreateFDTxt();
            return this.m_FadeInTexture;
        }
    }

    public bool UseFadeIn
    {
        get
        {
            return this.m_UseFadeIn;
        }
    }

    internal static Dictionary<int, DialogPolicy> DialogList
    {
        get
        {
            return ScreenBase.m_dialogList;
        }
        set
        {
            ScreenBase.m_dialogList = value;
        }
    }

    /// <summary>
    /// Builds the profile dialog (window 105) for any player. HtmlElements key 0 holds the skill
    /// table, keys 1 to 6 the equipped items and key 7 the boost panel. HtmlParams holds name,
    /// level, race, head icon and background image. The dialog is queued through OpenDialog, so it
    /// appears after the next Update.
    /// </summary>
    internal static void OpenProfile(PlayerData player, ArrayList buttons, DialogCallback dlg, bool use_btn)
    {
        DialogOptions dialogParams1 = new DialogOptions() { WindowId = 105, HtmlElements = new Dictionary<int, IxtaFen.ElementClickInfo>() };
        IxtaFen.ElementClickInfo skillsInfo = new IxtaFen.ElementClickInfo();
        IxtaFen.SkillsGroupHtml skillsGroupHtml = new IxtaFen.SkillsGroupHtml();
        skillsGroupHtml.ValueAlligment = TextAlignment.center;
        skillsGroupHtml.ShowTitle = false;
        skillsGroupHtml.ValueStyle = StyleSkinManager.GetStyle("LabelWinBackGround", skillsGroupHtml.ValueStyle);
        skillsGroupHtml.IconSize = IconSize.small;
        skillsGroupHtml.Orientation = TableOrientation.TableTop;
        skillsGroupHtml.Style = StyleSkinManager.GetStyle("LabelWinBackGround", skillsGroupHtml.Style);
        Dictionary<SkillType, int> boostDictionary = new Dictionary<SkillType, int>();
        player.AddBoostSkills(ItemFilter.all, ref boostDictionary);
        // Walks skill values 1 to 5. For each, the value column shows GetSkill and the second
        // column shows the bonus plus any boost. For example, a bonus of 3 and a boost of 2 show
        // "5" in the skill's boost colour; with no boost the text stays white.
        for (int index1 = 1; index1 < 6; ++index1)
        {
            int index2 = player.GetSkill((SkillType)index1);
            int index3 = player.GetSkillBonus((SkillType)index1);
            int num1 = 0;
            if (boostDictionary.ContainsKey((SkillType)index1))
                num1 = boostDictionary[(SkillType)index1];
            int num2 = index3 + num1;
            string text = num2.ToString();
            Color color = Color.white;
            if (num1 > 0)
                color = IxtaFen.ColorPalette.GetBoostColorBySkill((SkillType)index1);
            skillsGroupHtml.AddSkill((SkillType)index1, index2.ToString(), text, color);
        }
        skillsInfo.element = skillsGroupHtml;
        dialogParams1.HtmlElements.Add(0, skillsInfo);
        IxtaFen.PanelBoost panelBoost = new IxtaFen.PanelBoost();
        // The panel is on the Player side only when the profile belongs to the local player; any
        // other profile uses the Arena side.
        panelBoost.side = player.m_UserID == World.Instance.Player.m_UserID ? BattleSide.Player : BattleSide.Arena;
        panelBoost.showEmptyLabel = true;
        // Stays hidden until OnRecalcContentDlgProfile lays it out after the HTML content is
        // recalculated.
        panelBoost.IsVisible = false;
        panelBoost.layoutMode = IxtaFen.ElementBase.ElementLayoutMode.Absolute;
        panelBoost.Init(player);
        IxtaFen.ElementClickInfo boostInfo = new IxtaFen.ElementClickInfo();
        boostInfo.element = panelBoost;
        dialogParams1.HtmlElements.Add(7, boostInfo);
        List<ItemKind> bonusTypeList = new List<ItemKind>()
    {
      ItemKind.helmet,
      ItemKind.weapon,
      ItemKind.armor,
      ItemKind.shield,
      ItemKind.ring,
      ItemKind.amulet
    };
        // Equipment slots take keys 1 to 6 in list order, helmet first and amulet last, so they
        // never collide with keys 0 and 7.
        int num3 = 1;
        foreach (ItemKind type in bonusTypeList)
        {
            IxtaFen.ElementClickInfo itemInfo = new IxtaFen.ElementClickInfo();
            IxtaFen.ItemInfoElement instance = new IxtaFen.ItemInfoElement();
            instance.ItemType = type;
            // The equipment index is the ItemKind value minus one; empty slots leave Item null and
            // skip Refresh.
            instance.Item = player.GetEquipment((int)type - 1, ItemLocation.equip, HolderFilter.equip_holders);
            if (instance.Item != null)
                instance.Item.Refresh();
            itemInfo.element = instance;
            dialogParams1.HtmlElements.Add(num3, itemInfo);
            ++num3;
        }
        dialogParams1.HtmlParams = new Dictionary<string, object>();
        dialogParams1.HtmlParams.Add("playername", player.GetName());
        dialogParams1.HtmlParams.Add("playerlevel", Locale.GetText(ClientTextId.LBL_PLAYER_LEVEL) + " " + player.GetLevel());
        dialogParams1.HtmlParams.Add("playerrace", World.GetRaceLabel(player.CurrRace));
        dialogParams1.HtmlParams.Add("#male_hum_01_head", player.GetHeadIcon());
        // Takes the first three letters of the race name, so a race named "human" would give
        // "bgimg=ava_hum". Every race name must be at least three characters long or Substring
        // throws.
        dialogParams1.HtmlParams.Add("#bgimg=ava_elf", "bgimg=ava_" + player.CurrRace.ToString().Substring(0, 3));
        dialogParams1.UseHtmlElements = true;
        dialogParams1.UseHtmlParams = true;
        if (buttons != null)
            dialogParams1.ButtonList = buttons;
        if (use_btn)
            dialogParams1.ShowButton = true;
        dialogParams1.Host = dlg;
        DialogController htmlProfile = new DialogController(dialogParams1);
        // The boost panel rides on the content's Tag so the static recalc handler can find it
        // without other state.
        htmlProfile.GetDialog().HTMLContent.Tag = panelBoost;
        htmlProfile.GetDialog().HTMLContent.OnRecalcContent = new IxtaFen.ElementBase.ClickEventDelegate(ScreenBase.OnRecalcContentDlgProfile);
        ScreenBase.OpenDialog(htmlProfile);
    }

    /// <summary>
    /// Runs when the profile's HTML content is recalculated. It re-lays out the boost panel stored
    /// in Tag and makes it visible. It returns early when the sender is not HTMLContent or the Tag
    /// is missing or not a PanelBoost.
    /// </summary>
    private static void OnRecalcContentDlgProfile(object sender, EventArgs e)
    {
        if (!(sender is IxtaFen.HTMLContent))
            return;
        IxtaFen.HTMLContent htmlContent = (IxtaFen.HTMLContent)sender;
        if (htmlContent == null || htmlContent.Tag == null)
            return;
        foreach (IxtaFen.MarkupTag tag in htmlContent.GetTegList())
        {
            if (tag.name == "boost")
                break;
        }
        if (!(htmlContent.Tag is IxtaFen.PanelBoost))
            return;
        IxtaFen.PanelBoost panel = (IxtaFen.PanelBoost)htmlContent.Tag;
        panel.Relayout();
        panel.IsVisible = true;
    }

    internal static Queue<DialogPolicyItem> DialogListQueue
    {
        get
        {
            return ScreenBase.m_DldQueue;
        }
        set
        {
            ScreenBase.m_DldQueue = value;
        }
    }

    /// <summary>
    /// Keeps the first element stored under a name; a later duplicate is ignored rather than
    /// replacing it.
    /// </summary>
    protected void AddSpecific(string nm, ScreenElement wb)
    {
        if (this.m_ScreenSpecificElements.ContainsKey(nm))
            return;
        this.m_ScreenSpecificElements.Add(nm, wb);
    }

    protected void RemoveSpecific(string nm)
    {
        this.m_ScreenSpecificElements.Remove(nm);
    }

    /// <summary>
    /// Deletes every element and clears its callback, but leaves the entries in the dictionary.
    /// </summary>
    protected void ReleaseSpecific()
    {
        foreach (KeyValuePair<string, ScreenElement> current in this.m_ScreenSpecificElements)
        {
            current.Value.element.Delete();
            current.Value.evt = null;
        }
    }

    internal string ScreenIDStr
    {
        get
        {
            // Gives the numeric value of the screen id as text, not the enum name.
            return ((int)this.ScreenID).ToString();
        }
    }

    internal void ReloadHolder()
    {
    }

    /// <summary>
    /// Called with the screen's GameObject as sender. Only village and mansion screens are recorded
    /// as World.lastLocation and World.rootObject, and only when World.HasEnoughMemory is true;
    /// Destroy then deactivates that root instead of destroying it.
    /// </summary>
    protected void OnScreenGameObject(object sender, EventArgs e)
    {
        this.m_ScreenGameObject = (UnityEngine.GameObject)sender;
        if (!World.HasEnoughMemory)
            return;
        ScreenId screenId = this.ScreenID;
        if (screenId != ScreenId.village)
        {
            if (screenId != ScreenId.mansion)
                return;
        }
        World.lastLocation = this.ScreenID;
        World.rootObject = this.m_ScreenGameObject;
    }

    /// <summary>
    /// Unknown names are ignored silently.
    /// </summary>
    internal void CallFunc(string name)
    {
        if (!this.m_CallFuncs.ContainsKey(name))
            return;
        this.m_CallFuncs[name](null, null);
    }

    internal virtual ClickDelegateHolder GetCallBackWrap(string name)
    {
        if (this.m_CallBackWraps.ContainsKey(name))
            return this.m_CallBackWraps[name];
        return null;
    }

    /// <summary>
    /// Drops the dialog's named lock at once, but the dialog stays in DialogList until the next
    /// Layout event in Draw. The active-dialog id is therefore recomputed while the dialog is still
    /// listed.
    /// </summary>
    internal static void RemoveDialog(int id)
    {
        IxtaFen.ElementBase.NamedLocks.Remove(id.ToString());
        ScreenBase.RemoveQueue.Enqueue(id);
        ScreenBase.SetActiveDialogId(id);
    }

    /// <summary>
    /// After the loop, activeDialog holds the last key in enumeration order, or -1 when that last
    /// key is the id being removed. For example, with keys {100, 105}, removing 105 gives -1 and
    /// removing 100 gives 105. An empty list leaves -1.
    /// </summary>
    private static void SetActiveDialogId(int id)
    {
        ScreenBase.activeDialog = -1;
        if (ScreenBase.DialogList.Count <= 0)
            return;
        foreach (KeyValuePair<int, DialogPolicy> current in ScreenBase.DialogList)
        {
            ScreenBase.activeDialog = current.Key == id ? -1 : current.Key;
        }
    }

    /// <summary>
    /// Sets visibility on every dialog in the shared list, then notifies subscribers with the new
    /// value boxed as the sender.
    /// </summary>
    internal void ShowDialogs(bool show)
    {
        foreach (KeyValuePair<int, DialogPolicy> current in ScreenBase.DialogList)
        {
            current.Value.Visible = show;
        }
        if (ScreenBase.m_ShowsDlgChanged == null)
            return;
        ScreenBase.m_ShowsDlgChanged(show, null);
    }

    /// <summary>
    /// Makes a 1x1 texture in the current fade colour; Draw stretches it over the whole window.
    /// </summary>
    private void CreateFDTxt()
    {
        this.m_FadeInTexture = new Texture2D(1, 1);
        this.m_FadeInTexture.name = "fadeIn-txt";
        this.m_FadeInTexture.SetPixel(0, 0, this.m_ColorFadeIn);
        this.m_FadeInTexture.Apply();
    }

    /// <summary>
    /// Second half of construction. It restarts the fade at opaque black, builds the overlay, picks
    /// the music and fade time for ScreenID, and creates the help button unless IsContainsHelpBtn
    /// says otherwise.
    /// </summary>
    private void PostCtor()
    {
        this.m_UseFadeIn = true;
        this.m_ColorFadeIn = new Color(0.0f, 0.0f, 0.0f, 1f);
        this.CreateFDTxt();
        this.m_BgMusicClipName = ScreenBase.GetMusicByID(this.ScreenID);
        this.m_CurrTimeFideIn = this.GetTimeFadeIn();
        if (!this.IsContainsHelpBtn())
            return;
        this.ButtonHelpCreate();
    }

    private void ButtonHelpCreate()
    {
        this.m_HelpBtn = new IxtaFen.Button();
        this.m_HelpBtn.ParentRect = World.BaseWindowRect;
        this.m_HelpBtn.Style = StyleSkinManager.GetStyle("ButtonHelp", this.m_HelpBtn.Style);
        this.m_HelpBtn.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        // The button's size is its background image's pixel size turned into a share of the base
        // window, to match the Relative layout used for its position.
        float num1 = IxtaFen.Utility.CalculatePercentage(this.m_HelpBtn.Style.normal.background.width, World.BaseWindowRect.width);
        float num2 = IxtaFen.Utility.CalculatePercentage(this.m_HelpBtn.Style.normal.background.height, World.BaseWindowRect.height);
        // In Relative mode these are percentages of the base window: 92 from the left, 0.8 from
        // the top.
        this.m_HelpBtn.Rect = new Rect(92f, 0.8f, num1, num2);
        this.m_HelpBtn.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(this.OnHelp);
    }

    protected virtual bool IsContainsBackBtn()
    {
        return true;
    }

    /// <summary>
    /// Hides the help button while the player is in the tutorial; a null player counts as not in
    /// the tutorial.
    /// </summary>
    protected virtual bool IsContainsHelpBtn()
    {
        if (World.Instance.Player != null && World.Instance.Player.inTutorial)
            return false;
        return true;
    }

    protected virtual string GetScreenHelpIcon()
    {
        return "ib_guard_ico";
    }

    protected virtual bool IsPossibleTutorStep(int step)
    {
        return false;
    }

    /// <summary>
    /// The base IsPossibleTutorStep always returns false, so a subclass that does not override it
    /// always gets GetStartStepTutorial's step.
    /// </summary>
    internal int GetSafeStepTutor(int step)
    {
        if (this.IsPossibleTutorStep(step))
            return step;
        else
            return this.GetStartStepTutorial(step);
    }

    internal virtual void Sleep()
    {
        World.DisableMusic();
    }

    internal virtual void WakeUp()
    {
    }

    internal void InitMusic(string name)
    {
        World.PlayMusic(name, true, true, false);
    }

    internal virtual void Reload()
    {
    }

    internal virtual object GetState()
    {
        return null;
    }

    internal virtual Scene GetScene()
    {
        return null;
    }

    internal virtual bool Close(EventHandler clb, bool exit)
    {
        return true;
    }

    internal virtual bool IsUseDeviceBackBtn()
    {
        return true;
    }

    /// <summary>
    /// Moves queued dialogs into the shared list until the queue is empty, the "AssignScreen" lock
    /// appears or m_LockDlg is set. A new id is added and becomes the active dialog. An existing id
    /// has its policy swapped only when the item asks for Replace; otherwise the queued policy is
    /// discarded. Each processed id gets a named lock.
    /// </summary>
    internal virtual void Update()
    {
        while (ScreenBase.m_DldQueue.Count > 0 && !IxtaFen.ElementBase.NamedLocks.Contains("AssignScreen") && !ScreenBase.m_LockDlg)
        {
            DialogPolicyItem item = ScreenBase.m_DldQueue.Dequeue();
            if (!ScreenBase.m_dialogList.ContainsKey(item.id))
            {
                if (World.UseDebugLog)
                    Debug.LogError(" <<<<<<<<<<<<<<<<<<<<<<<< ADD DIALOG >>>>>>>>>>>>>>>>>>> " + item.id);
                ScreenBase.m_dialogList.Add(item.id, item.win);
                ScreenBase.activeDialog = item.id;
            }
            else if (item.Replace)
                ScreenBase.m_dialogList[item.id] = item.win;
            IxtaFen.ElementBase.NamedLocks.Add(item.id.ToString(), 0);
        }
    }

    protected virtual void OnDestroy()
    {
    }

    internal PlayerData GetCharacter()
    {
        return this.m_Char;
    }

    public virtual string GetContent(Dictionary<string, string> dic)
    {
        return string.Empty;
    }

    internal virtual void CreateBackGround()
    {
    }

    internal virtual bool IsShowBackGroundTxt()
    {
        return true;
    }

    internal virtual void UpdateMansion()
    {
    }

    /// <summary>
    /// Runs the element's evt callback, with the ScreenElement as sender, before every lookup that
    /// finds the name; returns null for unknown names.
    /// </summary>
    internal IxtaFen.ElementBase GetScreenSpecific(string name)
    {
        if (this.m_ScreenSpecificElements.ContainsKey(name))
        {
            if (this.m_ScreenSpecificElements[name].evt != null)
                this.m_ScreenSpecificElements[name].evt(this.m_ScreenSpecificElements[name], null);
            return this.m_ScreenSpecificElements[name].element;
        }
        else
            return null;
    }

    /// <summary>
    /// Searches the dialog with this window id, first through FindElement and then by ElementName
    /// over the window's element list. Every entry in that list must be an ElementBase for the cast
    /// to work. Returns null when the dialog or element is absent.
    /// </summary>
    internal IxtaFen.ElementBase GetDlgBtn(string name, int wnd_id)
    {
        if (ScreenBase.m_dialogList.ContainsKey(wnd_id))
        {
            DialogPolicy dialogPolicy = ScreenBase.m_dialogList[wnd_id];
            IxtaFen.ElementBase elementBase = dialogPolicy.m_dialog.FindElement(name);
            if (elementBase != null)
                return elementBase;
            for (int index = 0; index < dialogPolicy.m_dialog.Window.ElementList.Count; ++index)
            {
                elementBase = (IxtaFen.ElementBase)dialogPolicy.m_dialog.Window.ElementList[index];
                if (elementBase.ElementName == name)
                    return elementBase;
            }
        }
        return null;
    }

    /// <summary>
    /// At the building's maximum level, "&amp;reach" becomes "[loc:819]" and form1 is left off.
    /// Below it, "&amp;reach" becomes a space and form1 is appended. For example, "Lv &amp;reach"
    /// with form1 "X" gives "Lv  X".
    /// </summary>
    internal string MaxLevelParams(string form, string form1, BuildingType bld)
    {
        if (this.m_Char.GetBuildingLvl(bld) == BuildingLevelTable.GetMaxLevel(bld))
        {
            string str = form.Replace("&reach", "[loc:819]");
            return str;
        }
        else
        {
            string str = form.Replace("&reach", " ") + form1;
            return str;
        }
    }

    internal void OnBackClick(object sender, IxtaFen.ElementEventArgs e)
    {
        this.Back(sender, e);
    }

    /// <summary>
    /// Consumes the current IMGUI event, if any, so the click does not reach other controls, then
    /// asks World to go back.
    /// </summary>
    protected virtual void Back(object sender, IxtaFen.ElementEventArgs e)
    {
        if (Event.current != null)
            Event.current.Use();
        World.GoBack();
    }

    /// <summary>
    /// Only the last dialog in enumeration order is considered, and only if it is modal. With keys
    /// {99, 100} and 100 modal, OnClose receives 100. If the last one is not modal, -1 is passed
    /// and OnClose does nothing unless a dialog has key -1.
    /// </summary>
    internal virtual void CloseDlg(bool escape)
    {
        int num1 = 0;
        int num2 = -1;
        foreach (KeyValuePair<int, DialogPolicy> current in ScreenBase.DialogList)
        {
            ++num1;
            if (ScreenBase.DialogList.Count == num1 && current.Value.IsModal())
            {
                num2 = current.Key;
                break;
            }
        }
        this.OnClose(num2, new CloseEventArgs(escape));
    }

    internal static bool isActiveModalDialog
    {
        get
        {
            foreach (KeyValuePair<int, DialogPolicy> current in ScreenBase.DialogList)
            {
                if (current.Value.IsModal())
                    return true;
            }
            return false;
        }
    }

    internal static bool isDialogsInQueue
    {
        get
        {
            return ScreenBase.DialogListQueue.Count > 0;
        }
    }

    internal static DialogPolicy GetDialogWnd(int id)
    {
        if (ScreenBase.DialogList.ContainsKey(id))
            return ScreenBase.DialogList[id];
        else
            return null;
    }

    /// <summary>
    /// Only the building's label goes into the table, under the key "building".
    /// </summary>
    internal static Dictionary<string, object> GetUpgradeErrorParamsTable(CounterKind currency, BuildingType bld, BuildingState check)
    {
        string key1 = World.GetBuildLabel(bld);
        return new Dictionary<string, object>() { {
                "building",
                key1
            } };
    }

    /// <summary>
    /// Maps the screen to its building, then delegates to the building overload.
    /// </summary>
    internal static Dictionary<string, object> GetUpgradeErrorParamsTable(CounterKind currency, ScreenId id, BuildingState check)
    {
        BuildingType building = World.GetBuildingForScreen(id);
        return ScreenBase.GetUpgradeErrorParamsTable(currency, building, check);
    }

    internal IxtaFen.Canvas GetHud()
    {
        return World.Instance.EventController.HudCanvas;
    }

    protected virtual float GetTimeFadeIn()
    {
        return 2f;
    }

    /// <summary>
    /// Draws the dialog with key 9999 on its own and raises it to the front; Draw skips the normal
    /// dialog loop while this key is present.
    /// </summary>
    internal void DrawSpecDialogs()
    {
        if (ScreenBase.DialogList.Count <= 0 || !ScreenBase.DialogList.ContainsKey(9999))
            return;
        ScreenBase.DialogList[9999].Draw();
        GUI.BringWindowToFront(ScreenBase.DialogList[9999].GetWindowID());
    }

    /// <summary>
    /// One IMGUI pass in this order: fade step, HUD canvas, dialogs, tooltip, back and help
    /// buttons, queued removals on Layout, and the fade overlay on Repaint. The overlay is drawn
    /// last so it covers everything.
    /// </summary>
    internal virtual void Draw()
    {
        if (World.Instance == null)
            return;
        if (this.m_UseFadeIn)
        {
            // The fade ends once alpha reaches 0. For example, with the default 2 seconds at 60
            // frames per second, each frame removes about 0.0083, so alpha reaches 0 after about
            // 120 frames. Ending the fade also clears the screen's loading flag.
            if (this.m_ColorFadeIn.a <= 0.0 && this.EnableFinalizeFadeIn)
            {
                this.m_UseFadeIn = false;
                World.Instance.GameStateHolder.SetLoading(this.ScreenID.ToString(), false);
            }
            else if (this.EnableFinalizeFadeIn)
            {
                this.m_ColorFadeIn.a -= Time.deltaTime / this.m_CurrTimeFideIn;
                this.FadeInTexture.SetPixel(0, 0, this.m_ColorFadeIn);
                this.FadeInTexture.Apply();
            }
        }
        if (World.Instance.EventController != null && World.Instance.EventController.HudCanvas != null)
            World.Instance.EventController.HudCanvas.Draw();
        // When key 9999 is present, no other dialog is drawn here. On the two battle screens
        // IsShowDlg is false, so only dialogs 102 and 103 are drawn.
        if (ScreenBase.DialogList.Count > 0 && !ScreenBase.DialogList.ContainsKey(9999))
        {
            foreach (KeyValuePair<int, DialogPolicy> current in ScreenBase.DialogList)
            {
                if (current.Value == null || !current.Value.Visible)
                    continue;
                if (this.IsShowDlg() || current.Key == 102 || current.Key == 103)
                {
                    current.Value.Draw();
                    if (this.m_WndFront && current.Value.ContainsWnd())
                        GUI.BringWindowToFront(current.Value.GetWindowID());
                }
            }
        }
        if (this.ToolTipHTML.tooltip != null && this.ToolTipHTML.tooltip.IsShown)
        {
            // The tooltip shows when no message dialog is open, or when the active dialog is the
            // profile window OpenProfile uses.
            if (!MessageDialog.isDialogOpen || ScreenBase.activeDialog == 105)
            {
                this.ToolTipHTML.Draw();
                if (!World.Instance.GameStateHolder.IsVisible())
                    GUI.BringWindowToFront(this.ToolTipHTML.tooltip.GetWindowID());
                // When its ticks go negative, the tooltip is dropped and ExitGUI aborts the rest
                // of this GUI pass, so the buttons, the removal pass and the overlay wait for the
                // next event.
                if (this.ToolTipHTML.tiks < 0)
                {
                    this.ToolTipHTML.tooltip = null;
                    GUIUtility.ExitGUI();
                }
            }
        }
        if (this.IsContainsBackBtn())
            this.m_BackBtn.Draw();
        if (this.IsContainsHelpBtn())
        {
            // On the pass that creates the button it is not drawn; drawing starts on the next
            // pass.
            if (this.m_HelpBtn == null)
                this.ButtonHelpCreate();
            else
                this.m_HelpBtn.Draw();
        }
        // Removals happen only during Layout, so the set of dialogs stays the same between a
        // Layout pass and the Repaint that follows it.
        if (Event.current.type == EventType.Layout)
        {
            bool flag = ScreenBase.RemoveQueue.Count > 0;
            while (ScreenBase.RemoveQueue.Count > 0)
            {
                int index = ScreenBase.RemoveQueue.Dequeue();
                if (ScreenBase.m_dialogList.ContainsKey(index))
                {
                    ScreenBase.m_dialogList[index].Destroy();
                    ScreenBase.m_dialogList.Remove(index);
                }
            }
            // After any removal, the shared list is replaced by a new dictionary holding the same
            // entries.
            if (flag)
            {
                Dictionary<int, DialogPolicy> dictionary = new Dictionary<int, DialogPolicy>(ScreenBase.m_dialogList);
                ScreenBase.m_dialogList = dictionary;
            }
        }
        if (!this.UseFadeIn || Event.current.type != EventType.Repaint)
            return;
        GUI.DrawTexture(World.BaseWindowRect, this.FadeInTexture);
    }

    /// <summary>
    /// False on the two battlefield screens, true on all others.
    /// </summary>
    private bool IsShowDlg()
    {
        if (this.ScreenID != ScreenId.battlefield_quest)
            return this.ScreenID != ScreenId.battlefield;
        else
            return false;
    }

    /// <summary>
    /// Tears the screen down: deletes the building window, drops the overlay texture, deactivates
    /// listeners, then calls the OnDestroy hook. With enough memory, World.rootObject is
    /// deactivated and kept rather than destroyed; otherwise the screen's own GameObject is
    /// destroyed.
    /// </summary>
    internal void Destroy()
    {
        if (this.m_UpdateWnd != null)
        {
            this.m_UpdateWnd.Delete();
            this.m_UpdateWnd = null;
        }
        this.m_FadeInTexture = null;
        this.FreeResources();
        foreach (ListenerBase listener in this.m_listens)
        {
            listener.DeActivate();
        }
        this.OnDestroy();
        if (this.m_ScreenGameObject != null)
        {
            if (World.HasEnoughMemory)
            {
                if (World.rootObject != null)
                {
                    World.rootObject.active = false;
                    World.rootObject.SetActiveRecursively(false);
                }
            }
            else
                UnityEngine.Object.Destroy(this.m_ScreenGameObject);
        }
        this.m_Interior = null;
    }

    /// <summary>
    /// Activates the listener first, then keeps it so Destroy can deactivate it.
    /// </summary>
    protected void Listen(ListenerBase ls)
    {
        ls.Activate();
        this.m_listens.Add(ls);
    }

    private void FreeResources()
    {
    }

    /// <summary>
    /// Returns the current screen unchanged when the id matches it, without touching loading flags.
    /// Otherwise it clears the current screen's loading flag, sets the new id's flag and constructs
    /// the matching subclass. Each construction runs the base constructor and its World side
    /// effects.
    /// </summary>
    internal static ScreenBase GetScreenByID(ScreenId id)
    {
        if (id == World.GetCurrentScreenId())
            return World.GetCurrentScreen();
        ScreenBase screenBase = World.GetCurrentScreen();
        if (screenBase != null)
            World.Instance.GameStateHolder.SetLoading(screenBase.ScreenID.ToString(), false);
        World.Instance.GameStateHolder.SetLoading(id.ToString(), true);
        switch (id)
        {
            case ScreenId.arena:
                return new FindOpponentScreen();
            case ScreenId.cage:
                return new CageScreen();
            case ScreenId.craft_hero:
                return new CreateHeroScreen();
            case ScreenId.init:
                return new LoginScreen();
            case ScreenId.landscape:
                return new LandscapeScreen();
            case ScreenId.mansion:
                return new MansionScreen();
            case ScreenId.road:
                return new Road();
            case ScreenId.stable:
                return new StableScreen();
            case ScreenId.tower:
                return new Tower();
            case ScreenId.shrooms_treasury:
                return new ShroomsTreasuryScreen();
            case ScreenId.gold_treasury:
                return new GoldTreasuryScreen();
            case ScreenId.village:
                return new VillageScreen();
            case ScreenId.Wall:
                return new WallScreen();
            case ScreenId.golden_mine:
                return new GoldMineScreen();
            case ScreenId.guard:
                return new HourCounter();
            case ScreenId.hero:
                return new HeroScreen();
            case ScreenId.inf_board:
                return new NewsBoardScreen();
            case ScreenId.market:
                return new MarketScreen();
            case ScreenId.merchant:
                return new MerchantScreen();
            case ScreenId.shrooms:
                return new ShroomsDealerScreen();
            case ScreenId.tavern:
                return new TavernScreen();
            case ScreenId.forge:
                return new ForgeScreen();
            case ScreenId.facebook_synch:
                return new HeroCompareScreen();
            case ScreenId.treasury:
                return new TreasuryScreen();
            case ScreenId.guild:
                return new GuildScreen();
            case ScreenId.table_cost:
                return new CostTableScreen();
            case ScreenId.battle_debriefing:
                return new BattleDebriefingScreen();
            case ScreenId.cave:
                return new MineController();
            case ScreenId.shroomsmine:
                return new ShroomsMineScreen();
            case ScreenId.bartender:
                return new BartenderScreen();
            case ScreenId.suspicious_stranger:
                return new QuestSelectScreen();
            case ScreenId.hero_edit:
                return new HeroEditScreen();
            case ScreenId.battlefield:
                return new BattleReportScreen();
            case ScreenId.quest:
                return new Quest();
            case ScreenId.battlefield_quest:
                return new BattleScreen();
            case ScreenId.intro:
                return new Intro();
            case ScreenId.chat:
                return new ChatSettings();
            case ScreenId.tasks:
                return new Tasks();
            case ScreenId.guarding:
                return new Guarding();
            case ScreenId.slot_mashine:
                return new SlotMachineScreen();
            case ScreenId.online:
                return new IxtaFen.Online();
            default:
                // Unknown ids undo the loading flag just set, report an error and return null, so
                // callers must handle null.
                World.Instance.GameStateHolder.SetLoading(id.ToString(), false);
                ErrorReportException.SentFormattedMSG("ERROR : SCREEN------" + id + "EMPTY!!!!", "ScreenBase");
                return null;
        }
    }

    /// <summary>
    /// Routes the policy's close through the static OnClose and queues it; the dialog joins
    /// DialogList only at the next Update.
    /// </summary>
    internal static void OpenDialog(DialogPolicy policy)
    {
        if (World.UseDebugLog)
            Debug.LogWarning("  Opendialog " + policy.GetWndID());
        policy.SetClose(new EventHandler(ScreenBase.OnClose));
        ScreenBase.m_DldQueue.Enqueue(new DialogPolicyItem(policy.GetWndID(), policy, policy.IsReplace()));
    }

    internal static void OpenDialogWindow(int id)
    {
        ScreenBase.OpenDialog(new DialogController(new DialogOptions() { WindowId = id }));
    }

    internal static void OpenDialogWindow(int id, DialogCallback dialod_event)
    {
        DialogOptions dialogParams = new DialogOptions();
        dialogParams.WindowId = id;
        dialogParams.Host = dialod_event;
        DialogOptions parameters = dialogParams;
        ScreenBase.OpenDialog(new DialogController(parameters));
    }

    /// <summary>
    /// The sender must be the dialog's int key. Unknown keys and an empty list are ignored. The
    /// named lock is always removed. CostTableDialogPolicy entries are dropped without a close
    /// event. For others, an escape close raises the controller's close event, which needs e to be
    /// CloseEventArgs and the policy a DialogController. Key 0 also sends the active screen back.
    /// </summary>
    internal static void OnClose(object sender, EventArgs e)
    {
        if (ScreenBase.DialogList.Count <= 0)
            return;
        int key = (int)sender;
        if (!ScreenBase.DialogList.ContainsKey(key))
            return;
        IxtaFen.ElementBase.NamedLocks.Remove(ScreenBase.DialogList[key].GetWndID().ToString());
        if (ScreenBase.DialogList[key] is CostTableDialogPolicy)
        {
            ScreenBase.DialogList.Remove(key);
        }
        else
        {
            if (e != null && ((CloseEventArgs)e).Escape)
                ((DialogController)ScreenBase.DialogList[key]).RaiseCloseEvent();
            ScreenBase.DialogList.Remove(key);
            if (key == 0)
                ScreenHandler.ActiveScreen.Back(null, null);
        }
    }

    /// <summary>
    /// Opens window 100 with the screen help template in place of its stored content and IsReplace
    /// set, so a help page already open is swapped. For example, loc "1000" turns "text=;" into
    /// "text=[loc:1000];".
    /// </summary>
    private void HelpEx(string icon, string loc)
    {
        string text = Locale.GetText(this.GetLinkedHelp());
        DialogOptions htmlParams = new DialogOptions();
        htmlParams.Host = new DialogCallback(this.OnHelpWndBtn);
        htmlParams.WindowId = 100;
        htmlParams.IsReplace = true;
        DialogWindowData windowHtmlContentFromBinary = WindowsManager.GetWindowHTMLContentFromBinary(htmlParams.WindowId);
        windowHtmlContentFromBinary.content = this.screen_help_templ;
        windowHtmlContentFromBinary.content = windowHtmlContentFromBinary.content.Replace("ib_guard_ico", icon);
        windowHtmlContentFromBinary.content = windowHtmlContentFromBinary.content.Replace("text=", "text=[loc:" + loc + "]");
        htmlParams.HtmlOverride = windowHtmlContentFromBinary.content;
        DialogController parameters = new DialogController(htmlParams);
        ScreenBase.OpenDialog(parameters);
    }

    /// <summary>
    /// Opens window 99, sending its button clicks to OnMoreHelpBtnClick and its dialog buttons to
    /// OnHelpWndBtn.
    /// </summary>
    private void MoreHelp()
    {
        string str = Locale.GetText(this.GetLinkedHelp());
        DialogOptions htmlParams = new DialogOptions();
        htmlParams.Host = new DialogCallback(this.OnHelpWndBtn);
        htmlParams.WindowId = 99;
        htmlParams.ClickHandler = new IxtaFen.ElementBase.ClickEventDelegate(this.OnMoreHelpBtnClick);
        DialogController parameters = new DialogController(htmlParams);
        ScreenBase.OpenDialog(parameters);
    }

    internal DialogPolicy GetWindow(int id)
    {
        if (ScreenBase.m_dialogList.ContainsKey(id))
            return ScreenBase.m_dialogList[id];
        return null;
    }

    /// <summary>
    /// The sender is the clicked button's parametr string. Each known value destroys window 99, if
    /// open, and opens the help page with its icon; other values do nothing.
    /// </summary>
    private void OnMoreHelpBtnClick(object sender, EventArgs e)
    {
        DialogController htmlWindow;
        switch ((string)sender)
        {
            case "param1":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_help", "1000");
                break;
            case "param2":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_elder", "1000");
                break;
            case "param3":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_arena", "1000");
                break;
            case "param4":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_guard_ico", "1000");
                break;
            case "param5":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_tavern", "1000");
                break;
            case "param6":
                htmlWindow = (DialogController)this.GetWindow(99);
                if (htmlWindow != null)
                    htmlWindow.Destroy();
                this.HelpEx("ib_cave", "1000");
                break;
        }
    }

    /// <summary>
    /// The More Help button opens the more-help window and returns false; every other button
    /// returns true.
    /// </summary>
    internal bool OnHelpWndBtn(object sender, DialogButton e)
    {
        if (e == DialogButton.More_Help)
        {
            this.MoreHelp();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps the current screen to a locale text id; screens not listed, such as village and
    /// mansion, give 0.
    /// </summary>
    internal int GetLinkedHelp()
    {
        switch (this.ScreenID)
        {
            case ScreenId.arena:
                return 971;
            case ScreenId.cage:
                return 972;
            case ScreenId.craft_hero:
                return 973;
            case ScreenId.road:
                return 974;
            case ScreenId.stable:
                return 975;
            case ScreenId.tower:
                return 976;
            case ScreenId.shrooms_treasury:
                return 977;
            case ScreenId.gold_treasury:
                return 978;
            case ScreenId.landscape:
                return 979;
            case ScreenId.Wall:
                return 980;
            case ScreenId.golden_mine:
                return 981;
            case ScreenId.guard:
                return 982;
            case ScreenId.hero:
                return 983;
            case ScreenId.inf_board:
                return 984;
            case ScreenId.market:
                return 985;
            case ScreenId.merchant:
                return 986;
            case ScreenId.shrooms:
                return 987;
            case ScreenId.tavern:
                return 988;
            case ScreenId.forge:
                return 989;
            case ScreenId.facebook_synch:
                return 990;
            case ScreenId.treasury:
                return 991;
            case ScreenId.guild:
                return 992;
            case ScreenId.cave:
                return 993;
            case ScreenId.shroomsmine:
                return 994;
            case ScreenId.bartender:
                return 995;
            case ScreenId.suspicious_stranger:
                return 996;
            case ScreenId.hero_edit:
                return 997;
            case ScreenId.battlefield:
                return 998;
            case ScreenId.quest:
                return 999;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Gives the music clip name for a screen; screens not listed give an empty string, which
    /// PostCtor stores as the screen's music name.
    /// </summary>
    internal static string GetMusicByID(ScreenId id)
    {
        switch (id)
        {
            case ScreenId.arena:
                return "arena_filter";
            case ScreenId.cage:
                return "track_game_village";
            case ScreenId.craft_hero:
                return "track_game_village";
            case ScreenId.landscape:
                return "track_game_village";
            case ScreenId.mansion:
                return "track_game_village";
            case ScreenId.road:
                return "track_game_village";
            case ScreenId.stable:
                return "track_game_village";
            case ScreenId.tower:
                return "track_game_village";
            case ScreenId.shrooms_treasury:
                return "track_game_village";
            case ScreenId.gold_treasury:
                return "track_game_village";
            case ScreenId.village:
                return "track_game_village";
            case ScreenId.Wall:
                return "track_game_village";
            case ScreenId.golden_mine:
                return "track_game_village";
            case ScreenId.guard:
                return "track_game_guard";
            case ScreenId.guarding:
                return "loc_sfx_guard2";
            case ScreenId.hero:
                return "track_game_village";
            case ScreenId.inf_board:
                return "track_game_village";
            case ScreenId.market:
                return "track_game_village";
            case ScreenId.merchant:
                return "track_game_mansion";
            case ScreenId.shrooms:
                return "track_game_shrooms";
            case ScreenId.tavern:
                return "track_game_tavern";
            case ScreenId.slot_mashine:
                return "track_game_tavern";
            case ScreenId.forge:
                return "track_game_village";
            case ScreenId.facebook_synch:
                return "track_game_village";
            case ScreenId.treasury:
                return "track_game_village";
            case ScreenId.guild:
                return "track_game_village";
            case ScreenId.table_cost:
                return "track_game_village";
            case ScreenId.battle_debriefing:
                return "fight_fon";
            case ScreenId.cave:
                return "track_game_village";
            case ScreenId.shroomsmine:
                return "loc_sfx_cave";
            case ScreenId.bartender:
                return "track_game_tavern";
            case ScreenId.suspicious_stranger:
                return "track_game_tavern";
            case ScreenId.hero_edit:
                return "track_game_village";
            case ScreenId.battlefield:
                return "fight_fon";
            case ScreenId.battlefield_quest:
                return "track_game_quest";
            case ScreenId.chat:
                return "track_game_village";
            case ScreenId.tasks:
                return "track_game_village";
            default:
                return string.Empty;
        }
    }
}
