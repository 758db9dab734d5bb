/*
 * Plays back a fight on the battle screen. Init preloads ten building textures, turns off named
 * locks, builds the battle canvas and wires Skip to its skip button. When Init gets a state
 * dictionary, it requests the fight log by its "fight_log_id", and if no scene data exists it
 * creates one and calls InitMusic. Reload waits until the screen handler reports loading done,
 * then reads the battle log from the static battleParams, fills both sides and calls StartRounds.
 * OnDestroy clears battleParams, deletes animations, releases item textures and turns named locks
 * back on. Init has to run before Draw, Reload or Skip, because they use the canvas without a null
 * check.
 */
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class BattleScreen : ScreenBase
{
    /// <summary>
    /// Created only in Init; DeleteAnimations is the one member here that checks it for null.
    /// </summary>
    private BattleFieldCanvas m_BattleCanvas;

    private int m_Index;
    private BattleLog m_BattleLog;
    /// <summary>
    /// Shared by every instance and filled outside this class; OnDestroy empties this same
    /// dictionary rather than replacing it, so any other holder of the reference sees it empty too.
    /// </summary>
    internal static Dictionary<string, object> battleParams;
    internal static bool isReplay;
    private PlayerData m_OpponentChar;
    private GameObject m_AnimationRoot;
    private FightData m_FightData;
    private AnimationEventController m_AnimationController;
    private static int s_Counter;
    private List<BattleAction> m_Actions;
    public string _revardStr;
    public static int _locationID = 1;

    internal BattleScreen()
    {
        _revardStr = string.Empty;
        EnableFinalizeFadeIn = false;
    }

    protected override bool IsContainsHelpBtn()
    {
        return false;
    }

    internal override void Draw()
    {
        m_BattleCanvas.Draw();
        base.Draw();
    }

    protected override bool IsContainsBackBtn()
    {
        return false;
    }

    internal override bool IsUseDeviceBackBtn()
    {
        return false;
    }

    internal override ScreenId ScreenID
    {
        get
        {
            return ScreenId.battlefield_quest;
        }
    }

    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    internal override void Reload()
    {
        // Runs on every Reload, even when loading is not done yet or the screen is about to be
        // swapped.
        m_Char.InitItems();

        if (ScreenHandler.CurrentState == LoadState.done)
        {
            // If dialog 102 or 103 is open, the battle is not built and the suspicious_stranger
            // screen is shown instead.
            if (ScreenBase.GetDialogWnd(102) != null || ScreenBase.GetDialogWnd(103) != null)
            {
                World.ChangeScreen(ScreenId.suspicious_stranger, null, null);
            }
            else
            {
                m_BattleLog = null;
                // In replay mode the three-argument constructor is used with true and false;
                // otherwise only battleParams is passed.
                BattleLogReader reader = isReplay ? new BattleLogReader(battleParams, true, false) : new BattleLogReader(battleParams);
                m_BattleLog = reader.GetBattleLog();
                // A log with a null Log aborts here: the error is reported and the screen goes
                // back before any label, rect or round is set up.
                if (m_BattleLog.Log == null)
                {
                    ErrorReportException.SentFormattedMSG("log.Log == null", "test - 1");
                    World.GoBack();
                    return;
                }
                m_BattleCanvas.Label_Hero.Text = m_BattleLog.Hero_info.GetName();
                m_BattleCanvas.Label_Opponent.Text = m_BattleLog.Opponent_info.GetName();
                m_BattleCanvas.DesignRect_Hero.Side = BattleSide.self;
                m_BattleCanvas.DesignRect_Hero.Init(m_BattleLog.Hero_info);
                m_BattleCanvas.DesignRect_Opponent.Side = BattleSide.opponent;
                m_BattleCanvas.DesignRect_Opponent.Init(m_BattleLog.Opponent_info);
                StartRounds();
            }
        }
    }

    internal override void ShowHUD()
    {
        World.Instance.EventController.SetTopPanelVisible(false);
        World.Instance.EventController.SetSidePanelVisible(false);
    }

    internal override void Init(object state)
    {
        // Preloads b_001 to b_010: for i = 7, "7".PadLeft(3, '0') gives "007", so the name is
        // b_007; i = 10 gives b_010.
        for (int i = 1; i < 11; i++)
        {
            string building = "b_" + i.ToString().PadLeft(3, '0');
            string path = World.GetItemTextureName(building, true);
            ResourceCache.Load(path, null);
        }
        ElementBase.NamedLocks.Enabled = false;
        m_Char.InitItems();
        m_BattleCanvas = new BattleFieldCanvas();
        if (ScreenScaler.GetScreenType() == 0)
        {
            m_BattleCanvas.Label_Hero.Font = (Font)ResourceCache.Load("font_6", new ResourceCallback(new LoadCallback(OnHeroLabelFontLoaded), null));
            m_BattleCanvas.Label_Opponent.Font = (Font)ResourceCache.Load("font_6", new ResourceCallback(new LoadCallback(OnOpponentLabelFontLoaded), null));
        }
        m_BattleCanvas.Rect = World.BaseWindowRect;
        m_BattleCanvas.ButtonSkip.ClickEvent = new ElementBase.ClickEventDelegate(Skip);
        InitQuestScene();

        // Without a state no fight log is requested; a state must hold "fight_log_id" as a boxed
        // int, or the lookup or the cast throws.
        if (state != null)
        {
            Dictionary<string, object> data = (Dictionary<string, object>)state;
            int fightLogId = (int)data["fight_log_id"];
            Packet packet = new PacketGetFightLog(fightLogId.ToString());
            ServerHandler.SendPacketWithHandler(packet, new EventHandler(OnFightLogReceived));
            // Existing scene data is kept as it is, and its music is not restarted here.
            if (World.sceneData == null)
            {
                World.sceneData = new FightData(data);
                InitMusic(World.sceneData.bgmusic);
            }
        }
    }

    internal override void Update()
    {
        base.Update();
    }

    public void DeleteAnimations()
    {
        AnimationCleaner.UnloadAllClips();
        if (m_BattleCanvas != null)
        {
            m_BattleCanvas.AnimationsGUIHero.Delete();
            m_BattleCanvas.AnimationsGUIOpponent.Delete();
            m_BattleCanvas.DrawTextureAnimBg.Delete();
        }
        UnityEngine.Object.Destroy(m_AnimationRoot);
    }

    protected override void OnDestroy()
    {
        if (battleParams != null)
        {
            battleParams.Clear();
        }
        DeleteAnimations();
        if (m_Char != null)
        {
            m_Char.ReleaseItemTextures();
        }
        if (m_OpponentChar != null)
        {
            m_OpponentChar.ReleaseItemTextures();
        }
        ElementBase.NamedLocks.Enabled = true;
    }

    /// <summary>
    /// Disables the pressed button, stops the controller's animations if a controller exists and
    /// both sides' GUI animations, then calls ShowResult.
    /// </summary>
    private void Skip(object sender, ElementEventArgs eventData)
    {
        ((ButtonColored)sender).IsEnabled = false;
        if (m_AnimationController != null)
        {
            m_AnimationController.StopAll();
        }
        m_BattleCanvas.AnimationsGUIHero.Stop();
        m_BattleCanvas.AnimationsGUIOpponent.Stop();
        ShowResult();
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return m_BattleCanvas;
    }
}
