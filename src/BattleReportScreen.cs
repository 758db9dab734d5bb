/*
 * Runs the battle replay screen: it takes a fight log, either passed in directly or fetched from
 * the server, and builds a BattleLog from it. It fills the hero and opponent panels and starts
 * playback; Skip jumps straight to the reward. Init must run first because it creates the canvas,
 * stores the request data and either calls Reload at once or waits for the server reply. Reload
 * reads the static battleLogTable, which OnDestroy clears. OnDestroy also releases the item
 * textures and animation-frame textures that the screen loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;
using IxtaFen;

partial class BattleReportScreen : ScreenBase
    {
        /// <summary>
        /// Canvas holding the labels, the two design rects and the skip button. Init creates it, so
        /// Draw, Reload and Skip depend on Init having run.
        /// </summary>
        private BattleFieldCanvas m_battle;
        private int limit_sums;
        /// <summary>
        /// The BattleLog that Reload builds from battleLogTable. It is replaced on every Reload.
        /// </summary>
        private BattleLog new_FightLogRow;
        /// <summary>
        /// Raw fight-log data shared by Init and Reload. Init assigns the caller's Parameters
        /// dictionary itself, so the Clear in OnDestroy empties that caller's dictionary as well.
        /// </summary>
        internal static Dictionary<string, object> battleLogTable;
        /// <summary>
        /// When true, Reload builds the reader with fixed flags (false, true) instead of deriving
        /// them from replay.
        /// </summary>
        internal static bool useLocalLog;
        private PlayerData CheatOpponent;
        private GameObject opp_obj;
        private AnimationEventController animationController;
        /// <summary>
        /// Set from RequestState.IsPending. When true, Reload stores the log's FightLogID in
        /// Preferences.
        /// </summary>
        private bool _continue = false;

        /// <summary>
        /// Handler taken from the RequestState. Reload invokes its ClickHandler once and then nulls
        /// it, so a later Reload does not fire it again.
        /// </summary>
        private ClickDelegateHolder _fightParams;
        
        private static int _backUpClassesBonusValue;

        /// <summary>
        /// Animation frames whose Texture references OnDestroy drops. The reward frames in the next
        /// field are handled the same way.
        /// </summary>
        private List<BattleAction> m_animFrames;
        private List<BattleAction> m_rewAnimFrames;
        internal override void Draw()
        {

            m_battle.Draw();
            base.Draw();
        }

        protected override bool IsContainsBackBtn()
        {
            return false;
        }

        protected override bool IsContainsHelpBtn()
        {
            return false;
        }

        internal override bool IsUseDeviceBackBtn()
        {
            return false;
        }

        internal override ScreenId ScreenID
        {
            get { return ScreenId.battlefield; }
        }

        internal override int GetStartStepTutorial(int step)
        {
            return -1;
        }

        internal override void Update()
        {
            base.Update();
		}


        /// <summary>
        /// Fires the pending fight callback, re-initialises both players' items, and then, only
        /// when loading is done, decodes the log and starts playback.
        /// </summary>
        internal override void Reload()
        {
            if (_fightParams != null)
            {
                if (_fightParams.ClickHandler != null)
                {
                    _fightParams.ClickHandler(_fightParams.HandlerTarget, null);

                    //clear delegate
                    _fightParams.ClickHandler = null;
                }
            }

            if (m_Char != null)
            {
                m_Char.InitItems();
            }

            if (CheatOpponent != null)
            {
                CheatOpponent.InitItems();
            }

           
            // Log parsing and playback happen only after the screen handler reports
            // LoadState.done. Before that, Reload only handles the callback and the item
            // initialisation.
            if (ScreenHandler.CurrentState == LoadState.done)
            {
                new_FightLogRow = null;

                // For a server log the flags come from replay. A replay (the request was a
                // PacketGetFightLog) passes (replay=true, false), and a fresh fight passes (false,
                // true).
                BattleLogReader log = useLocalLog ? new BattleLogReader(battleLogTable, false, true) : new BattleLogReader(battleLogTable, replay, !replay);

                new_FightLogRow = log.GetBattleLog();

                // A log with no Log body cannot be played, so the screen returns to the previous
                // one instead of showing an empty battle.
                if (new_FightLogRow.Log == null)
                {
                    World.GoBack();
                    return;
                }

                if (_continue)
                {
                    World.Instance.Preferences.SetValue("FightLogID", new_FightLogRow.FightLogID.ToString());
                }
                if (World.UseDebugLog)
                {
                    if (new_FightLogRow == null)
                        Debug.LogError("log == nulllog == nulllog == nulllog == nulllog == nulllog == null");
                    if (new_FightLogRow.Hero_info == null)
                        Debug.LogError("log.Hero_info == nulllog == log.Hero_info == nulllog == log.Hero_info == nulllog == log.Hero_info");
                    if (new_FightLogRow.Opponent_info == null)
                        Debug.LogError("log.Opponent_info log.Opponent_info log.Opponent_info log.Opponent_info log.Opponent_info log.Opponent_info");
                }
                m_battle.Label_Hero.Text = new_FightLogRow.Hero_info.GetName();
				m_battle.Label_Opponent.Text = new_FightLogRow.Opponent_info.GetName();
                // Each design rect gets its side before Init is called on it with the matching
                // player info.
                m_battle.DesignRect_Hero.Side = BattleSide.self;
                m_battle.DesignRect_Hero.Init(new_FightLogRow.Hero_info);
                m_battle.DesignRect_Opponent.Side = BattleSide.opponent;
                m_battle.DesignRect_Opponent.Init(new_FightLogRow.Opponent_info);

                if(ScreenHandler.CurrentState == LoadState.done)
                {  
                    InitMusic(m_BgMusicClipName);
                }
                // Playback starts only after the labels, rects and music have been set up.
                Play();
            }
        }
        

        internal override void ShowHUD()
        {
            World.Instance.EventController.SetTopPanelVisible(false);
            World.Instance.EventController.SetSidePanelVisible(false);
        }

        /// <summary>
        /// Sets up the screen and decides where the log comes from. If the RequestState already
        /// carries Parameters, the log is used immediately. Otherwise the request is sent and
        /// OnResultRecieved takes over.
        /// </summary>
        internal override void Init(object state)
        {
            // Preloads the ten background textures b_001 to b_010. For example, i = 7 is padded to
            // "007", which gives "b_007".
            for(int i = 1; i < 11; i++)
            {
                string m_backgorund_orc = "b_"+i.ToString().PadLeft(3, '0');
    		    string bg1 = World.GetItemTextureName(m_backgorund_orc, true);
                
                ResourceCache.Load(bg1, null);
            }
            
            // Named locks stay off while this screen is alive. OnDestroy turns them back on.
            IxtaFen.ElementBase.NamedLocks.Enabled = false;
            
            if (m_Char != null)
            {
                m_Char.InitItems();
            }

            if (CheatOpponent != null)
            {
                CheatOpponent.InitItems();
            }
            m_battle = new BattleFieldCanvas();

            // On screen type 0, font_6 is requested twice, with OnFontLoadedFirst and then
            // OnFontLoadedSecond as completion callbacks.
            if (ScreenScaler.GetScreenType() == 0)
            {
                ResourceCallback CompletionHandler = new ResourceCallback(new LoadCallback(OnFontLoadedFirst), null);
                ResourceCache.Load("font_6", CompletionHandler);

                ResourceCallback CompletionHandler2 = new ResourceCallback(new LoadCallback(OnFontLoadedSecond), null);
                ResourceCache.Load("font_6", CompletionHandler2);
            }

            m_battle.Rect = World.BaseWindowRect;
            m_battle.ButtonSkip.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(Skip);

            if (state != null)
            {
                if (state is RequestState)
                {
                    // Fade-in stays off until the log is ready. Only the direct-data path below
                    // turns it back on. The server path leaves it off here.
                    EnableFinalizeFadeIn = false;

                    RequestState battleData = (RequestState)state;
                    _fightParams = battleData.Handler;

                    // A null Request means the fight data is already in Parameters, so no network
                    // call is needed.
                    if (battleData.Request == null)
                    {
                        _continue = battleData.IsPending;
                        battleLogTable = battleData.Parameters;
                        useLocalLog = false;

                        //We need to be sure that we are clearing old data
                        Reload();

                        EnableFinalizeFadeIn = true;
                    }
                    else
                    {

                        _continue = battleData.IsPending;
                        // A PacketGetFightLog request marks this as a replay, which changes the
                        // reader flags in Reload.
                        replay = battleData.Request is PacketGetFightLog;
                  
                        ServerHandler.SendPacketWithHandler(battleData.Request, new System.EventHandler(OnResultRecieved));
                    }
                    
                }
                else
                {
                    // A state of any other type is only reported with its type name and stack
                    // trace. No log is loaded.
                    string _className = state.GetType().ToString();
                    ErrorReportException.SentFormattedMSG("invalid type " + _className, UnityEngine.StackTraceUtility.ExtractStackTrace());
                }
            }
            
            // Registers the skip button as a screen-specific element under the key "ButtonSkip".
            m_ScreenSpecificElements.Add("ButtonSkip", new ScreenElement(m_battle.ButtonSkip));
        }

        /// <summary>
        /// Frees what the battle loaded. Order matters only in that the shared log table is emptied
        /// before the info and textures are released.
        /// </summary>
        protected override void OnDestroy()
        {
            if (battleLogTable != null)//cleaning fightlog data!!!
            {
                battleLogTable.Clear();
            }
            DestroyInfo();
            if(m_Char != null)
            {
                m_Char.ReleaseItemTextures();
            }
            
            if (CheatOpponent != null)
            {
                CheatOpponent.ReleaseItemTextures();
            }

            if (m_animFrames != null)
            {
                for (int i = 0; i < m_animFrames.Count; i++)
                {
                    if (m_animFrames[i] != null)
                    {
                        m_animFrames[i].Texture = null;
                    }
                }
            }
            if (m_rewAnimFrames != null)
            {
                for (int i = 0; i < m_rewAnimFrames.Count; i++)
                {
                    if (m_rewAnimFrames[i] != null)
                    {
                        m_rewAnimFrames[i].Texture = null;
                    }
                }
            }
            IxtaFen.ElementBase.NamedLocks.Enabled = true;
        }

        /// <summary>
        /// The button is disabled first so repeated taps cannot open the reward twice. Running
        /// animations are then stopped before the reward opens.
        /// </summary>
        private void Skip(object sender, IxtaFen.ElementEventArgs eventData)
        {
            ((ButtonColored)sender).IsEnabled = false;
            if (animationController != null)
                animationController.StopAll();
            OpenReward();
        }

        public override IxtaFen.Canvas GetScreenCanvas()
        {
            return m_battle;
        }
    }
