/*
 * Hero edit screen: it shows the character's name, race, gender and body preview, and lets the
 * player change them. Init saves a backup profile once, registers a fight-timer request and a
 * hero-change listener, and wires every button and toggle. The listener overloads keep the
 * controls in step with the character. Update draws the fight timer and opens the edit dialog when
 * the static image-loaded flag is set. Leaving through Back saves the changes, and OnDestroy
 * unregisters what Init registered and unloads the animation clips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;
using IxtaFen;

partial class HeroEditScreen : ScreenBase
{

    private static int number;
    private List<BattleAction> Data;
    
    private HeroEditCanvas m_hero;
    
    private SpriteAnimationClip m_startAnimation;
    private UnityEngine.Vector2 m_scrollViewY = UnityEngine.Vector2.zero;
    
    /// <summary>
    /// Holds 100 and is not read in the code shown here.
    /// </summary>
    private int m_backUpClassesBonuses = 100;
    
    private Dictionary<string, object> m_tbl;
    private FightTimerView m_classInfo;
    
    /// <summary>
    /// Static flag consumed by Update: it opens the edit dialog once and resets itself.
    /// </summary>
    private static bool m_bImgLoaded;
    

    private IxtaFen.TextField m_Name;
    private IxtaFen.HTMLContent m_HTMLContent;

    protected override bool IsContainsHelpBtn()
    {
        return false;
    }

    #region Draw and Update
    internal override void Draw()
    {
        m_hero.Draw();
        if (m_classInfo != null)
        {
            m_classInfo.Draw();
        }
        base.Draw();
    }

    internal override void Update()
    {
        base.Update();
        // The timer view is refreshed only while visible, using the character's remaining fight
        // time.
        if (m_classInfo != null && m_classInfo.Visible)
        {
            m_classInfo.Update(m_Char.GetFightTimeLeft());
        }
        if (m_bImgLoaded)
        {
            m_bImgLoaded = false;
            OpenEditDialog();
        }
    }
    #endregion

    internal override ScreenId ScreenID
    {
        get { return ScreenId.hero_edit; }
    }

    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    internal override void ShowHUD()
    {
    }

    internal override void Init(object state)
    {
        if (ScreenHandler.CurrentState == LoadState.done)
        {
            InitMusic(m_BgMusicClipName);
        }
        // The backup is taken only when none exists, so re-entering the screen keeps the profile
        // captured before the first edit.
        if (m_Char.m_BackUpChar == null)
        {
            UserProfile backUp = new UserProfile();
            backUp.UserBodyIndex = m_Char.GetBodyIndex();
            backUp.UserRace = m_Char.CurrRace;
            backUp.UserGender = m_Char.CurrGender;
            backUp.UserName = m_Char.GetName();
            m_Char.m_BackUpChar = backUp;
        }
        // Registered here and removed in OnDestroy with a delegate to the same method.
        TimerManager.AddRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
        AnimationCleaner.UnloadAllClips();
        m_hero = new HeroEditCanvas();
        // The cast assumes the price table holds a ChangeSkinPrice under change_skin_price. The
        // skin cost shown is element 1 of its cost_ array.
        ChangeSkinPrice skinPrice = (ChangeSkinPrice)PriceTable.GetPrice(PriceType.change_skin_price);
        SetSkinCost(skinPrice.cost_[1]);
        m_Char.AddHeroChangeListener(new HeroChangeListener(OnHeroChanged));
        m_hero.WindowEx.TitleText = Locale.GetText(ClientTextId.BTN_EDIT_HERO);
        m_hero.Rect = World.BaseWindowRect;
        m_BackBtn.Rect = m_hero.DesignRectTemplate.ScreenRect;
        m_hero.ButtonTexture_1.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnNameButtonClicked);
        m_hero.ButtonTexture.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnNextBodyClick);
        m_hero.ButtonColored_1.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OpenEditDialog);
        m_hero.ButtonColored.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(RefreshHeroPreview);
        m_hero.TextField.Value = m_Char.GetName();
        if (m_hero.TextField.Value == null && World.UseDebugLog)
        {
            Debug.LogError("m_hero.TextField.Value == null ");
        }
        // The toggle matching the current race is selected. A race other than these three leaves
        // all three off.
        switch (m_Char.CurrRace)
        {
        case CharacterRace.elf:
            m_hero.ToggleButton_Elf.Value = true;
            break;
        case CharacterRace.human:
            m_hero.ToggleButton_Human.Value = true;
            break;
        case CharacterRace.orc:
            m_hero.ToggleButton_Orc.Value = true;
            break;
        }
        // Any gender other than male selects the female toggle.
        if (m_Char.CurrGender == Gender.male)
        {
            m_hero.ToggleButtonMale.Value = true;
        }
        else
        {
            m_hero.ToggleButtonFemale.Value = true;
        }
        m_hero.ToggleButtonMale.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnMaleSelected);
        m_hero.ToggleButtonFemale.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnFemaleSelected);
        m_hero.ToggleButton_Orc.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnOrcSelected);
        m_hero.ToggleButton_Human.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnHumanSelected);
        m_hero.ToggleButton_Elf.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnElfSelected);
        m_hero.ButtonColored_2.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnConfirmClicked);
        // Items are initialised before the preview is refreshed.
        m_Char.InitItems();
        RefreshHeroPreview();
    }

    /// <summary>
    /// Enables or disables all editing controls together and shows or hides the animation preview
    /// to match.
    /// </summary>
    private void OnHeroChanged(bool flag)
    {
        m_hero.AnimationsGUI.Visible = flag;
        m_hero.TextField.IsEnabled = flag;
        m_hero.ToggleButton_Elf.IsEnabled = flag;
        m_hero.ToggleButton_Human.IsEnabled = flag;
        m_hero.ToggleButton_Orc.IsEnabled = flag;
        m_hero.ToggleButtonFemale.IsEnabled = flag;
        m_hero.ToggleButtonMale.IsEnabled = flag;
        m_hero.ButtonTexture_1.IsEnabled = flag;
        m_hero.ButtonTexture.IsEnabled = flag;
        m_hero.ButtonColored_1.IsEnabled = flag;
        m_hero.ButtonColored.IsEnabled = flag;
    }

    private void OnHeroChanged(string name)
    {
        m_hero.TextField.Value = name;
    }

    /// <summary>
    /// Changes are saved before navigating away, so leaving through Back keeps the edits.
    /// </summary>
    protected override void Back(object sender, IxtaFen.ElementEventArgs eventData)
    {
        SaveHeroChanges();
        World.GoBack();
    }

    /// <summary>
    /// Builds the modal edit dialog with Ok and Back buttons. Height is 60, or 75 on screen type 0,
    /// and width is 70.
    /// </summary>
    private DialogWindowData CreateEditDialogData()
    {
        DialogWindowData data = new DialogWindowData();
        data.isModal = true;
        data.btn_list = new ArrayList();
        data.btn_list.Add(DialogButton.Ok);
        data.btn_list.Add(DialogButton.Back);
        data.caption = Locale.GetText(ClientTextId.LBL_WND_EDIT_HERO);
        data.heigth = 60f;
        if (ScreenScaler.GetScreenType() == 0)
        {
            data.heigth = 75f;
        }
        data.width = 70f;
        data.isModal = true;
        data.left = 4f;
        data.top = 10f;
        data.style = WindowStyle.DecorFrame;
        data.WindowX = 0f;
        data.WindowY = 0f;
        // Markup with two element slots, eid=2 above and eid=1 beside a localized label.
        data.content = "<v>\r\n                            <h>\r\n                            <v>\r\n                            <f>\r\n                            <p >\r\n                            <h>\r\n                            <f>\r\n                            <e eid=2; width=90%; height=50%;>\r\n                            <f>\r\n                            </h>\r\n                            <f>\r\n                            </v>\r\n                            </h>\r\n                            <f>\r\n                            <h>\r\n                            <f>\r\n                            <v>\r\n                            <f>\r\n                            <t text=[loc:1169];>\r\n                            <f>\r\n                            </v>\r\n                            <v>\r\n                            <f>\r\n                            <e eid=1; width=60%; height=20%;>\r\n                            <f>\r\n                            </v>\r\n                            <f>\r\n                            </h>\r\n                            </v>";
        return data;
    }

    private void OnHeroChanged(Gender gender)
    {
    }

    private void OnHeroChanged(CharacterRace rc)
    {
    }

    protected override void OnDestroy()
    {
        // A new delegate to the same instance method compares equal to the one that was added, so
        // this removes the registered listener.
        m_Char.RemoveHeroChangeListener(new HeroChangeListener(OnHeroChanged));
        TimerManager.RemoveRequest(new EventRequest(FightTimerView.OnFightTimerChanged));
        m_hero.AnimationsGUI.Delete();
        m_hero.DrawTextureAnimBg.Delete();
        AnimationCleaner.UnloadAllClips();
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return m_hero;
    }
}
