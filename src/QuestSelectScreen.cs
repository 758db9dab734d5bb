/*
 * Quest selection screen. Init redirects to the quest screen when a quest timer is already
 * running. Otherwise it builds the canvas with the start, next and previous buttons disabled, then
 * loads and shows the quests. Update enables the buttons whenever the quest list is non-empty, and
 * switches to the quest screen once a start request is pending and the timer runs. Start sends the
 * chosen quest id and sets m_waitingForResponse before sending. OnQuestStartReply handles the
 * reply.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using IxtaFen;

partial class QuestSelectScreen: ScreenBase
{
    private TavernStrangerCanvas m_StrangerCanvas;

    //id выбранного квеста для отправки на сервер
    internal int selectedQuest;
	internal List<FightData> quests = new List<FightData>();

    private SpriteAnimationClip m_strangerAnimation;

    internal override bool IsSendBlank()
    {
        return false;
    }

    #region Draw and Update
    internal override void Draw()
    {
        if (m_StrangerCanvas != null)
        {
            m_StrangerCanvas.Draw();
        }

        base.Draw();
    }
    #endregion 

    internal override ScreenId ScreenID
    {
        get { return ScreenId.suspicious_stranger; }
    }
    internal override int GetStartStepTutorial(int step)
    {
        return -1;
    }

    /// <summary>
    /// Music is restarted on wake-up regardless of load state.
    /// </summary>
    internal override void WakeUp()
    {
            InitMusic(m_BgMusicClipName);
    }

    internal override void Init(object state)
    {
        if (ScreenHandler.CurrentState == LoadState.done)
        {   
            InitMusic(m_BgMusicClipName);
        }
        // A running quest timer means a quest is already in progress, so this screen hands over at
        // once.
        if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
        {
            World.ChangeScreen(ScreenId.quest, new ScreenState2());
            return;
        }
        
        m_StrangerCanvas = new TavernStrangerCanvas();
        m_StrangerCanvas.Rect = World.BaseWindowRect;

        m_BackBtn.Rect = m_StrangerCanvas.DesignRectTemplate.ScreenRect;
        
        m_StrangerCanvas.WindowEx.TitleText = Locale.GetText(ClientTextId.LBL_WND_SELECT_A_QUEST);
        m_StrangerCanvas.ButtonColored_Start.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnStartClicked);
        // The navigation buttons start disabled until quests are available.
        m_StrangerCanvas.ButtonColored_Start.IsEnabled = false;
        m_StrangerCanvas.ButtonColored_Next.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnNextClicked);
        m_StrangerCanvas.ButtonColored_Next.IsEnabled = false;
        m_StrangerCanvas.ButtonColored_Prev.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnPrevClicked);
        m_StrangerCanvas.ButtonColored_Prev.IsEnabled = false;
        
        LoadQuestsList(null, null);
        ShowQuests();
    }


    internal override void ShowHUD()
    {
    }

    internal override void Update()
    {
        // Re-evaluated every frame, so the buttons follow the current quest count.
        SetQuestButtonsEnabledState(!(quests.Count == 0));
        // The switch happens only after Start has sent a request and the server has started the
        // quest timer.
        if (m_waitingForResponse && World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
        {
            World.ChangeScreen(ScreenId.quest, new ScreenState2());
        }
        base.Update();
    }

    internal override object GetState()
    {
        return -1;
    }

    #region логика переключения квестов
    
    /// <summary>
    /// блокинг флаг
    /// </summary>
    private bool m_waitingForResponse = false;
    


    #region отправка и действия по ответу

    //стартовать квест
    void Start()
    {
        // The request is sent only when LoaderHandler.dqq returns true for the quest timer.
        if (World.Instance.LoaderHandler.dqq(TimerKind.quest_timer))
        {
            m_waitingForResponse = true;
            SetQuestButtonsEnabledState(false);

            Packet q = new StartQuestPacket(selectedQuest);

            if (World.UseDebugLog)
            {
                Debug.LogWarning("m_SelectedQuest = " + selectedQuest);
            }

            ServerHandler.SendPacketWithHandler(q, new System.EventHandler(OnQuestStartReply));
        }
        
    }

    #endregion

    #endregion

    protected override void OnDestroy()
    {
        // The quest list is emptied, then the stranger animation, the background animation and the
        // loaded clips are released.
        quests.Clear();
        if (m_StrangerCanvas != null)
        {
            if (m_StrangerCanvas.AnimationsGUI_stranger != null)
            {
                m_StrangerCanvas.AnimationsGUI_stranger.Delete();
            }
            m_StrangerCanvas.DrawTextureAnimBg.Delete();
        }

        AnimationCleaner.UnloadAllClips();
    }

    public override IxtaFen.Canvas GetScreenCanvas()
    {
        return m_StrangerCanvas;
    }
}
