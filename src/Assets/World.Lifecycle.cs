/*
 * Drives the World singleton's lifecycle, back-key navigation, popups and server notifications.
 * Awake reads settings, sets up the camera, scaling and Instance; Start builds the timer manager,
 * player, screen fallback map and a one-second poll timer that advances LoaderHandler's timers.
 * Update sends at most one queued packet per frame, handles Escape, and ticks the screen handler
 * and player. Popups and the exit prompt depend on LoaderHandler, so they work only after Start
 * has run. HandleEvent turns each incoming notification into a dialog, and the dialog callbacks
 * below send packets or change screens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using JalrizoHelpers;
using IxtaFen;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using System.IO;

public partial class World : MonoBehaviour {

	/// <summary>
	/// Writes the array length, then one line per element with its name, runtime type and instance
	/// ID; every element is dereferenced, so none may be null.
	/// </summary>
	private void DumpObjectList(StreamWriter sw, UnityEngine.Object[] arr)
	{
		sw.WriteLine("arr.Length = " + arr.Length);
		for (int i = 0; i < arr.Length; i++)
		{
			sw.WriteLine("NAME:   " + arr[i].name + " tp = " + arr[i].GetType() + "  InstanceID = " + arr[i].GetInstanceID());
		}
	}
	/// <summary>
	/// FileMode.Create truncates an existing file, so each call leaves only the single separator
	/// line; the writer is flushed and closed before the stream.
	/// </summary>
	void WriteStatLog()
	{
		System.IO.FileStream fileStream = new System.IO.FileStream("e:/stat.txt", System.IO.FileMode.Create);
		System.IO.StreamWriter StreamWriter2 = new StreamWriter(fileStream);
		StreamWriter2.WriteLine("*********************************************************************|||||||||||||||||||||||||||||||||||||*******************************************");

		StreamWriter2.Flush();
		StreamWriter2.Close();
		fileStream.Close();
	}

	/// <summary>
	/// Records timer_from as the overlay, shows the message for the conflicting pair and arms the
	/// popup timer so OnPopupTimeout hides it. If the pair has no message the popup still shows,
	/// with empty text.
	/// </summary>
	internal static void ShowTimerBlockedPopup(TimerKind timer_from, TimerKind timer_to)
	{
		CurrentOverlay = timer_from;
		IsPopupVisible = true;
		PopupText = GetTimerConflictMessage(timer_from, timer_to);

		Instance.LoaderHandler.SetTimer(TimerKind.popup, 3, 3, new EventHandler(OnPopupTimeout));

	}
	/// <summary>
	/// Same flow as ShowTimerBlockedPopup, but the text comes from a locale id and the overlay is
	/// the given timer.
	/// </summary>
	internal static void ShowLocalizedPopup(int localId, TimerKind tmr)
	{
		IsPopupVisible = true;
		PopupText = Locale.GetText(localId);
		CurrentOverlay = tmr;

		if (UseDebugLog) {
			Debug.LogWarning("POPUP = " + PopupText);
		}


		Instance.LoaderHandler.SetTimer(TimerKind.popup, 3, 3, new EventHandler(OnPopupTimeout));
	}
	/// <summary>
	/// The box is 35% of the base window width and 15% of its height, centred on the current
	/// screen. Example: a 1280x720 base window and screen give a 448x108 box at (416, 306).
	/// </summary>
	internal static void DrawPopup()
	{
		float width = 35f * BaseWindowRect.width / 100;
		float height = 15f * BaseWindowRect.height / 100;
		Rect pos = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
		GUI.Box(pos, PopupText, StyleSkinManager.GetStyle("BoxPopUp", null));
	}
	/// <summary>
	/// Only clears the visibility flag; PopupText and CurrentOverlay keep their last values.
	/// </summary>
	internal static void OnPopupTimeout(object sender, System.EventArgs e)
	{
		IsPopupVisible = false;
	}
	/// <summary>
	/// Maps the activity in progress (timer_from) and the one being attempted (timer_to) to a
	/// message. Only guard, shrooms cave and quest are handled as the running activity, and fight
	/// only as the attempted one. Example: quest_timer then guard_timer gives
	/// LBL_CANT_GUARD_INQUEST.
	/// </summary>
	private static string GetTimerConflictMessage(TimerKind timer_from, TimerKind timer_to)
	{
		switch (timer_from) {
			case TimerKind.guard_timer:
				switch (timer_to) {
					case TimerKind.shrooms_cave_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_DIG_SHROO_GUARDING);
					case TimerKind.quest_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_QUEST_GUARDING);
					case TimerKind.fight_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_FIGHT_GUARDING);
				}
				break;
			case TimerKind.shrooms_cave_timer:
				switch (timer_to) {
					case TimerKind.guard_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_GUARD_DIGGING_SHROO);
					case TimerKind.quest_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_QUEST_DIG_SHROO);
					case TimerKind.fight_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_FIGHT_DIGGING_SHROO);
				}
				break;
			case TimerKind.quest_timer:
				switch (timer_to) {
					case TimerKind.shrooms_cave_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_DIG_INQUEST);
					case TimerKind.guard_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_GUARD_INQUEST);
					case TimerKind.fight_timer:
						return Locale.GetText(ClientTextId.LBL_CANT_FIGHT_WHILE_QUEST);
				}
				break;
		}

		// Reached for any unlisted pair, including the same timer on both sides.
		return string.Empty;
	}
	/// <summary>
	/// Builds the back-navigation map from each serialized current screen to the screen Escape
	/// should lead to. Dictionary.Add throws on a duplicate key, so a repeated screen is logged
	/// first (only with debug logging) and then throws; a second call without clearing the map
	/// throws on the first pair.
	/// </summary>
	private void RegisterScreenPairs()
	{
		foreach (ScreenCurrLastPair _scrCL in m_ScreenCurrLastPair) {
			if (ScreenFallbacks.ContainsKey(_scrCL.m_ScreenCurr) && UseDebugLog)
				Debug.LogError("eeeeeeee" + _scrCL.m_ScreenCurr);
			ScreenFallbacks.Add(_scrCL.m_ScreenCurr, _scrCL.m_ScreenLast);
		}
	}
	/// <summary>
	/// Needs Instance and the ScreenScaler made in Awake.
	/// </summary>
	public static float GetScaleScreen(bool isWidth)
	{
		return Instance.ScreenScaler.GetScaleScreen(isWidth);
	}


	void Awake()
	{
		NativeNotifier.ResetPluginStartWithInit();
		// This value holds only until it is overwritten from m_UseDebugLog below; the MoneyProc
		// coroutine runs its first step inside StartCoroutine, while this value still applies.
		UseDebugLog = PlayerPrefs.GetInt("dbgmode", 0) == 1;
		AndroidBridge = new AndroidJavaClass("com.angryheroesgame.inapp.GameActivity");

		StartCoroutine("MoneyProc");

		Input.multiTouchEnabled = false;

		UsePathList = m_UsePathList;
		UseDebugLog = m_UseDebugLog;

		Preferences = new ConfigStore();

		// UsePathList always ends up false here, whatever m_UsePathList held.
		UsePathList = false;
		Screen.sleepTimeout = -1; //(int)SleepTimeout.NeverSleep;

		IsLoaded = false;

		LoadBuildingData();

		// systemMemorySize is reported in megabytes; 512 enables both flags, while 256 or less
		// leaves both false.
		m_UsePause = HasEnoughMemory = SystemInfo.systemMemorySize > 256 ;

		Camera.main.orthographic = true;
		// An orthographic size of 240 makes the camera view 480 world units tall.
		Camera.main.orthographicSize = 240;
		if (UseResources) {
			CameraScene = CameraScenePos.Init();
		}
		// Code above this line that reads World.Instance does not see this object yet.
		Instance = this;

		PendingEvents = new Dictionary<NotificationCode, ScreenState>();



		// Captured once at Awake; DrawPopup sizes the popup from it.
		BaseWindowRect = new Rect(0, 0, Screen.width, Screen.height);
		
        ScreenScaler = new ScreenScaler();
        ScreenScaler.Init();

        // The background texture is loaded only on devices the scaler classes as tablets.
        if (ScreenScaler.isTablet())
        {
            LoadBackground();
        }

		if (UseDebugLog) {
			Debug.LogWarning(" ################ ScreenCoeff = " + GetLayoutScale() + "  y = " + ScaleCoeff.y +
			                 "  x = " + ScaleCoeff.x + " " + BaseWindowRect);
		}
		// Start later removes "TEST_LOCK", which only matters if something adds it after this
		// clear.
		ElementBase.NamedLocks.Clear();

		EnsureScreenHandler();

		GameStateHolder = new LoadingIndicator();
	}

	/// <summary>
	/// The result of Load is stored at once, and OnBackgroundLoaded assigns the loaded object again
	/// when the cache invokes the callback.
	/// </summary>
	private void LoadBackground()
	{
		ResourceCallback params_ = new ResourceCallback(OnBackgroundLoaded, BackgroundTexture);

		BackgroundTexture = (Texture2D)ResourceCache.Load("backg", params_);
	}

	private void OnBackgroundLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		
		BackgroundTexture = (Texture2D)assign;
	}

	/// <summary>
	/// Limits both the on-screen keyboard and the screen to the two landscape orientations.
	/// </summary>
	private void ConfigureAutoRotation()
	{ 
		//correction for android, because unity rotates it very strange
		TouchScreenKeyboard.autorotateToPortrait = false;
		TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
		TouchScreenKeyboard.autorotateToLandscapeLeft = true;
		TouchScreenKeyboard.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}

	/// <summary>
	/// Every device orientation is recorded in LastOrientation, but only the landscape ones change
	/// Screen.orientation; portrait or face-up readings leave the screen as is, and Update calls
	/// this again only after the reading changes.
	/// </summary>
	private void UpdateScreenOrientation()
	{
		LastOrientation = Input.deviceOrientation;
		if (LastOrientation == DeviceOrientation.LandscapeLeft) {
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		} else if (LastOrientation == DeviceOrientation.LandscapeRight) {
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
	/// <summary>
	/// LoaderHandler must exist before ChangeScreen and the poll timer run, and the player before
	/// EventController, which receives it.
	/// </summary>
	void Start()
	{
		ElementBase.NamedLocks.Remove("TEST_LOCK");
		ConfigureAutoRotation();
		UpdateScreenOrientation();
		LoadAudioSettings();
		Application.runInBackground = true;
		ScreenHandler.CurrentScreenId = ScreenId.init;
		Camera.main.gameObject.AddComponent<AnimationEventController>();

		m_Facebook = Instance.gameObject.AddComponent<FacebookController>();

		Analytics = new FpsCounter();
		Analytics.Start();


		Application.targetFrameRate = 30 ;

		StyleSkinManager.bUseStartGameSkin = true;
		LoaderHandler = new TimerManager();

		Player = new PlayerData(BattleSide.self);
		// PlayerData is driven through Awake and Start by hand here, and through Tick from Update.
		Player.Awake();
		Player.Start();
		EventController = new EventController(Player);

		RegisterScreenPairs();

		if (UseDebugLog)
		{
			Debug.LogError("World Start");
		}

		AudioSourceFx2 = gameObject.AddComponent<AudioSource>(); 

		AudioSourceFx2.priority = 126;

		ChangeScreen(ScreenId.init, new ScreenState2(ScreenId.init));

		// System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms, so
		// UpdateAllTimers runs off Unity's main thread.
		PollTimer = new System.Timers.Timer(1000);
		PollTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPollTimerElapsed);
		PollTimer.Start();

		// Set last, after every step above has completed.
		IsStarted = true;
	}
	
	/// <summary>
	/// Missing volume keys read as 0. A missing "isEnableTooltips" key sets every option to its
	/// default (100 volume, everything enabled), overriding the volumes just read. Otherwise
	/// tooltips stay on for a stored 0 or 1, while music and effects are on only for a stored 1;
	/// for example, a stored isEnableMusic of 0 turns music off.
	/// </summary>
	private void LoadAudioSettings()
	{
		float volume = PlayerPrefs.GetFloat("MusicVolume");
		SetMusicVolume(volume);

		volume = PlayerPrefs.GetFloat("FXVolume");
		SetFxVolume(volume);
		if (!PlayerPrefs.HasKey("isEnableTooltips"))
		{
			SetTooltipsEnabled(true);
			SetFxVolume(100);
			SetMusicVolume(100);
			SetMusicEnabled(true);
			SetSfxEnabled(true);
		}
		else
		{
			int isEnable = PlayerPrefs.GetInt("isEnableTooltips");
			SetTooltipsEnabled(isEnable==1 || isEnable == 0 ? true : false);

			isEnable = PlayerPrefs.GetInt("isEnableMusic");
			SetMusicEnabled(isEnable == 1 ? true : false);

			isEnable = PlayerPrefs.GetInt("isEnableSFX");
			SetSfxEnabled(isEnable == 1 ? true : false);
		}


		// Writes PlayerPrefs to disk, including any keys the setters above changed.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Raises MusicVolumeChanged with the value, then sets the volume on every object tagged "fx";
	/// each tagged object needs an AudioSource for g.audio.
	/// </summary>
	private void SetFxVolume2(float val)
	{
		if (MusicVolumeChanged != null)
		{
			MusicVolumeChanged(val);
		}

		GameObject[] obj = GameObject.FindGameObjectsWithTag("fx");
		foreach (GameObject g in obj)
		{
			g.audio.volume = val;
		}
	}
	/// <summary>
	/// Sets the volume on every object tagged "audio" and raises no event.
	/// </summary>
	private void SetAudioVolume(float val)
	{
		GameObject[] obj = GameObject.FindGameObjectsWithTag("audio");
		foreach (GameObject g in obj)
		{
			g.audio.volume = val;
		}
	}

	/// <summary>
	/// Subscribers are always notified; disabling destroys every "fx"-tagged object, while enabling
	/// changes nothing else here.
	/// </summary>
	private void SetFxEnabled(bool enable)
	{
		if (FxEnabledChanged != null)
		{
			FxEnabledChanged(enable);
		}

		if (enable)
		{
		}
		else
		{

			GameObject[] obj = GameObject.FindGameObjectsWithTag("fx");
			foreach (GameObject g in obj)
			{
				UnityEngine.Object.Destroy(g);
			}
		}
	}

	/// <summary>
	/// Enabling restarts the current screen's background music, with CurrentMusicName cleared first
	/// so InitMusic does not see the previous name, and does nothing when there is no current
	/// screen; disabling destroys every "audio"-tagged object.
	/// </summary>
	private static void SetMusicEnabled2(bool enable)
	{
		if (enable)
		{
			if (GetCurrentScreen() != null)
			{
				CurrentMusicName = string.Empty;
				GetCurrentScreen().InitMusic(GetCurrentScreen().m_BgMusicClipName);
			}
		}
		else
		{
			GameObject[] obj = GameObject.FindGameObjectsWithTag("audio");
			foreach (GameObject g in obj)
			{
				UnityEngine.Object.Destroy(g);
			}
		}
	}

	private void OnPollTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
	{
		// Runs on the timer thread; the null check covers a tick before LoaderHandler is set.
		if (LoaderHandler!=null)LoaderHandler.UpdateAllTimers();
	}


	void Update()
	{
		ElapsedTime += Time.deltaTime;
		// Sends at most one queued packet per frame, so three queued packets take three frames.
		if (PendingPackets.Count > 0)
		{
			TimedCallback msg = PendingPackets.Dequeue();
			ServerHandler.SendPacketWithHandler(msg.packet, msg.callback);
		}
		// Checked before HandleBackKey, which ignores Escape while an exit is pending: the first
		// press schedules the prompt and only a press within its window quits.
		if (IsExitPending && Input.GetKeyUp(KeyCode.Escape))
		{
			NativeNotifier.SetEnableNotification(NotificationsEnabled, true);
			Application.Quit();
			IsDisabled = true;
		}
		HandleBackKey();

		if (screenHandler != null) {
			screenHandler.Update();
		}

		// Orientation is re-applied only when the device reading changes.
		if (LastOrientation != Input.deviceOrientation)
		{
			UpdateScreenOrientation();
		}
		if (Player != null)
		{
			Player.Tick();
		}
	}

	/// <summary>
	/// Android only: calls a static Java method isExternal and returns its result.
	/// </summary>
	internal static bool IsExternalStorageUsed()
	{
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.angryheroesgame.ntf.GameNotification"))
		{
			bool b =   cls_UnityPlayer.CallStatic<bool>("isExternal");
			return b;
		}
	}
	/// <summary>
	/// Compares Environment.MEDIA_MOUNTED with the current external storage state using Java's
	/// equals.
	/// </summary>
	internal static bool IsExternalStorageMounted()
	{

		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("android.os.Environment"))
		{
			AndroidJavaObject MEDIA_MOUNTED = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("MEDIA_MOUNTED");
			AndroidJavaObject state = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getExternalStorageState");
			bool b = MEDIA_MOUNTED.Call<bool> ( "equals", state);
			return b;
		}
		
	}
	/// <summary>
	/// Picks the data directory, or external storage when IsExternalStorageUsed says so, and asks
	/// StatFs for block size times free blocks. It returns true only when free space in MB is
	/// strictly more than twice size_in_mb. Example: 4096-byte blocks and 100000 free blocks give
	/// 390 MB, so 150 passes (300 &lt; 390) and 200 fails (400).
	/// </summary>
	internal static bool HasFreeSpace(int size_in_mb)
	{
		IsExternalStorageMounted();
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("android.os.Environment"))
		{
			string dir = "getDataDirectory";
			if (IsExternalStorageUsed()) {
				dir = "getExternalStorageDirectory";
			}
			AndroidJavaObject getSDCard = cls_UnityPlayer.CallStatic<AndroidJavaObject>(dir);
			AndroidJavaObject getSdCardPath = getSDCard.Call<AndroidJavaObject>("getPath") ;
			
			using (AndroidJavaObject root  = new  AndroidJavaObject ("android.os.StatFs",getSdCardPath))
			{
				root.Call("restat", getSdCardPath);
				
				// Both values are widened to long so that block * free is computed in 64 bits.
				long block = root.Call<int>("getBlockSize");
				long free = root.Call<int> ("getFreeBlocks");
				long freeSpace = block * free;
				long freeSpaceMB = freeSpace / (1024 * 1024);
				if (UseDebugLog)
				{
					Debug.LogError("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<   FREE SPACE =  " +freeSpaceMB);
				}
				if (freeSpaceMB > (2 * size_in_mb))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Escape is ignored while an exit is pending, while a modal or one of the listed dialogs is
	/// open, when there is no active screen, or when the screen opts out of the device back button.
	/// A slot machine screen can also refuse.
	/// </summary>
	private void HandleBackKey()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !IsExitPending)
		{
			if (IsModalOpen
				|| ScreenBase.GetDialogWnd(125) != null
				|| ScreenBase.GetDialogWnd(160) != null || ScreenBase.GetDialogWnd(654) != null || ScreenBase.GetDialogWnd(12540) != null
				|| ScreenHandler.ActiveScreen == null
				|| !ScreenHandler.ActiveScreen.IsUseDeviceBackBtn())
			{
				return;
			}


			if (ScreenHandler.ActiveScreen is SlotMachineScreen && !((SlotMachineScreen)ScreenHandler.ActiveScreen).CanGoBack())
				return;

			// Closing these two dialogs happens before the debounce check below, so it is neither
			// throttled nor recorded as a press.
			if (ScreenBase.GetDialogWnd(105) != null) 
			{
				ScreenBase.RemoveDialog(105);
				NewsBoardScreen.lockRating = false;
				ItemInfoElement.IsReady = false;
				return;
			}
			else if (ScreenBase.GetDialogWnd(84) != null)
			{ 
				// This cast requires the current screen to be a HeroScreen while dialog 84 is
				// open.
				HeroScreen _temp = (HeroScreen)GetCurrentScreen();
				_temp.ResetSelection();
				ScreenBase.RemoveDialog(84);
				GoBack();
				return;
			}
			// Presses within one second of the last handled press are dropped: with a press at
			// 10.2 s, another at 10.9 s is ignored and one at 11.3 s is handled.
			if (Time.time - LastBackPressTime < 1)
			{
				
				return;
			}
			
			// The timestamp is recorded before the checks below, so a press they reject still
			// starts a new one-second window.
			LastBackPressTime = Time.time;
			if (ScreenHandler.ActiveScreen.EnableFinalizeFadeIn == false)
			{
				return;
			}
			// An open modal dialog is closed instead of leaving the screen; if dialog 93 is open,
			// the screen also goes back first.
			if (ScreenBase.isActiveModalDialog)
			{
				if (ScreenBase.GetDialogWnd(93) != null)
				{
					GoBack();
				}
				ScreenHandler.ActiveScreen.CloseDlg(true);
				return;
			}

			// A registered BackHandler can veto by returning false; otherwise the active screen is
			// closed (it may also refuse) and navigation goes back, or the exit prompt starts when
			// there is no active screen.
			if (BackHandler != null && BackHandler.GetInvocationList().Length > 0)
			{
				if (!BackHandler())
					return;

				if (ScreenHandler.ActiveScreen != null)
				{
					if (!ScreenHandler.ActiveScreen.Close(null, true))
						return;
					GoBack();
				}
				else
				{
					ScheduleExitPrompt();
				}

				return;
			}

			// A screen with no fallback entry, or one mapped to none, starts the exit prompt
			// instead of navigating.
			if (!ScreenFallbacks.ContainsKey(ScreenHandler.ActiveScreen.ScreenID))
			{
				ScheduleExitPrompt();
				return;
			}
			ScreenId m_Curr = ScreenFallbacks[ScreenHandler.ActiveScreen.ScreenID];
			if (m_Curr == ScreenId.none)
			{
				ScheduleExitPrompt();
				return;
			}

			if (!ScreenHandler.ActiveScreen.Close(null, true))
				return;

			// Goes back when the previous screen is already the fallback target, or from the chat
			// and online screens; otherwise it changes directly to the target.
			if (PeekScreenId() == m_Curr || GetCurrentScreenId() == ScreenId.chat || GetCurrentScreenId() == ScreenId.online)
				GoBack();
			else
				ChangeScreen(m_Curr, false);


		}
	}

	/// <summary>
	/// Opens a five-unit exit window on the exit timer; OnExitPromptTimeout clears the flag, so
	/// Escape must be pressed again before it fires to quit.
	/// </summary>
	void ScheduleExitPrompt()
	{
		IsExitPending = true;
		LoaderHandler.SetTimer(TimerKind.exit, 5, 5, new EventHandler(OnExitPromptTimeout));
	}

	private void OnExitPromptTimeout(object sender, System.EventArgs e)
	{
		IsExitPending = false;
    }

    /// <summary>
    /// Destroys the active screen before navigating back, so an active screen must exist.
    /// </summary>
    internal static void Back(ScreenId m_curr)
    {
        if (UseDebugLog)
            Debug.Log("TODO create---Back");
        ScreenHandler.ActiveScreen.Destroy();
        GoBack();
    }

    /// <summary>
    /// Both the Windows editor and the Windows standalone player report "webplayer"; unlisted
    /// platforms fall to the default string.
    /// </summary>
    internal static string GetPlatformName()
    {
		switch (Application.platform)
		{
			case RuntimePlatform.Android:
				return "android";
			case RuntimePlatform.IPhonePlayer:
				return "iphone";
			case RuntimePlatform.OSXWebPlayer:
				return "osxw";
			case RuntimePlatform.WindowsWebPlayer:
				return "www";
			case RuntimePlatform.OSXEditor:
				return "osxe";
			case RuntimePlatform.WindowsEditor:
				return "webplayer";
			case RuntimePlatform.WindowsPlayer:
				return "webplayer";
			default:
				return "unкnown";
		}
	}

	/// <summary>
	/// Stops the poll timer so Elapsed no longer fires during shutdown, detaches the camera from
	/// its parent and clears the singleton.
	/// </summary>
	void OnApplicationQuit()
	{
		Camera.main.transform.parent = null;
		if (PollTimer!=null)
		{
			PollTimer.Stop();
			PollTimer.Close();
			PollTimer.Enabled = false;
		}
		Instance = null;
	}

	/// <summary>
	/// Builds the iterator that carries the dialog, in both of its fields, and this World; its
	/// steps live in NewsCoroutineState.
	/// </summary>
	IEnumerator NewsEx(Dialog nh)
	{
		NewsCoroutineState state = new NewsCoroutineState();
		state.Dialog = nh;
		state.PendingDialog = nh;
		state.Owner = this;
		return state;
	}
	/// <summary>
	/// Same pattern as NewsEx, carrying an arbitrary context object through EventsCoroutineState.
	/// </summary>
	IEnumerator EventsEx(object _hl)
	{
		EventsCoroutineState state = new EventsCoroutineState();
		state.Context = _hl;
		state.Pending = _hl;
		state.Owner = this;
		return state;
	}

	/// <summary>
	/// A null notification is logged and reported, then ignored. Otherwise the notification's
	/// Request picks a handler or dialog. The shared options pass the event's fields as HTML
	/// parameters but are opened only for the cave and guard results; the other cases delegate or
	/// build their own options.
	/// </summary>
	internal void HandleEvent(NotificationData eh)
	{
		if (eh == null)
		{
			if (UseDebugLog)
				Debug.LogWarning("########  WORLD CreateEventWnd  eh = NULL");
			ErrorReportException.SentFormattedMSG("WORLD CreateEventWnd  eh = NULL", "WORLD CreateEventWnd  eh = NULL");
			return;
		}

		DialogOptions htt = new DialogOptions();
		htt.HtmlParams = eh.Fields;
		htt.UseHtmlParams = true;
		if (UseDebugLog)
			Debug.LogWarning("########  WORLD CreateEventWnd " + eh.Request);
		switch (eh.Request)
		{
			case NotificationCode.ITEM_EXPIRED:
				this.HandleItemExpired(eh);

				break;
			case NotificationCode.BUILDING_EXPIRE:
				this.ShowTreasuryDialog(eh);
				break;

			case NotificationCode.FIGHT_USER_WON:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.FIGHT_USER_LOOSE:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.FIGHT_OPPONENT_WON:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.FIGHT_OPPONENT_LOOSE:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.FIGHT_OPPONENT_DRAW:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.FIGHT_OPPONENT_AVOID_BATTLE:
				this.HandleFightResult(eh);
				break;
			case NotificationCode.SHROOMS_CAVE_SUCCESS:
                htt.WindowId = 25;
                // During the tutorial the result dialog gets an explicit OK button.
                if (Player.inTutorial)
				{
					htt.ButtonList = new ArrayList();
					htt.ButtonList.Add(DialogButton.Ok);
					htt.ShowButton = true;
				}
				ScreenBase.OpenDialog(new DialogController(htt));
				break;
			case NotificationCode.SHROOMS_CAVE_FAIL:
                htt.WindowId = 26;
                if (Player.inTutorial)
				{
					htt.ButtonList = new ArrayList();
					htt.ButtonList.Add(DialogButton.Ok);
					htt.ShowButton = true;
				}
				ScreenBase.OpenDialog(new DialogController(htt));
				break;
			case NotificationCode.QUEST_SUCCESS:
				this.HandleQuestEvent(eh);
				break;
			case NotificationCode.QUEST_FAIL:
				this.HandleQuestEvent(eh);
				break;

			case NotificationCode.GUARD_FINISHED:
                htt.WindowId = 40;
                // Adds "experience" with 0 when missing, so the dialog's fields always contain it.
                if (eh.Request == NotificationCode.GUARD_FINISHED && !eh.Fields.ContainsKey("experience"))
					eh.Fields.Add("experience", 0);
                if (Player.inTutorial)
				{
					htt.ButtonList = new ArrayList();
					htt.ButtonList.Add(DialogButton.Ok);
					htt.ShowButton = true;
				}
				ScreenBase.OpenDialog(new DialogController(htt));
				break;
			case NotificationCode.GIFT:
				break;
			case NotificationCode.SHROOMS_BOUGHT:
				// A first-payment bonus price triggers the bonus handling, and the balance-check
				// coroutine is stopped before the confirmation is shown.
				if (PriceTable.GetPrice(PriceType.money2_bonus_packs_first_pay) != null)
				{
					PriceTable.OnBonusBought();
				}
				Instance.StopCoroutine("CheckBalance");

				DialogOptions htt1 = new DialogOptions();
				htt1.WindowId = 52;
				htt1.UseHtmlParams = true;
				htt1.HtmlParams = new Dictionary<string, object>();
				// "money3" must be present as a boxed int; a positive bonus is appended, so 500
				// with a bonus of 50 shows "500+50", while a bonus of 0 shows "500".
				int val = (int)eh.Fields["money3"];
				string valStr = val.ToString();
				if (eh.Fields.ContainsKey("money3_bonus"))
				{
					int val_b = (int)eh.Fields["money3_bonus"];
					if (val_b > 0)
					{
						valStr = valStr + "+" + val_b;
					}
				}
				htt1.HtmlParams.Add("value", valStr);
				ScreenBase.OpenDialog(new DialogController(htt1));
				break;
			// The dialog shows the event's level, and its reward from "money4" or "0". The
			// follow-ups check Player.GetLevel(), not the event's level: level 2 starts tutorial
			// step 33 and stores a preference, and level 3 opens the rate dialog.
			case NotificationCode.LEVEL_UP:
				DialogOptions htt2 = new DialogOptions();
				htt2.WindowId = 56;
				htt2.UseHtmlParams = true;
				htt2.HtmlParams = new Dictionary<string, object>();
				htt2.HtmlParams.Add("new_lvl", ((int)eh.Fields["level"]).ToString());
				if (eh.Fields.ContainsKey("money4"))
				{
					htt2.HtmlParams.Add("value", ((int)eh.Fields["money4"]).ToString());
				}
				else
				{
					htt2.HtmlParams.Add("value", "0");
				}
				ScreenBase.OpenDialog(new DialogController(htt2));
				if (Player.GetLevel() == 2)
				{
					StartTutorialStep(33);
					Instance.Preferences.SetValue("LEVEL_UP", "1");
				}
				if (Player.GetLevel() == 3)
					ScreenBase.OpenDialogWindow(161, new DialogCallback(OnRateDialog));
				break;
			case NotificationCode.IVITE_BONUS:
				// The placeholders &name and &value are replaced only when their fields are
				// present; otherwise they stay in the text.
				string msgFormat4 = Locale.GetText(1318);
				if (eh.Fields.ContainsKey("name"))
					msgFormat4 = msgFormat4.Replace("&name", "[c:#FEA388FF] " + eh.Fields["name"]);
				if (eh.Fields.ContainsKey("money2"))
					msgFormat4 = msgFormat4.Replace("&value", ((int)eh.Fields["money2"]).ToString());
				ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_REWARD), msgFormat4, SoundKind.ui_positive);
				break;
			case NotificationCode.GLOBAL_WON_MONEY1_JACKPOT:
				// No jackpot dialog is shown when the winner is the local player; the ids are
				// compared as trimmed strings.
				if (eh.Fields.ContainsKey("winner_id") && eh.Fields["winner_id"].ToString().Trim() == Instance.Player.m_UserID.Trim())
					break;
				string msgFormat = Locale.GetText(1315);
				if (eh.Fields.ContainsKey("username"))
					msgFormat = msgFormat.Replace("&username", "[c:#FEA388FF]" + eh.Fields["username"]);

				if (eh.Fields.ContainsKey("winning"))
					msgFormat = msgFormat.Replace("&winning", ((int)eh.Fields["winning"]).ToString());

				ShowDialog("ib_jackpot_gold", Locale.GetText(1292), msgFormat, SoundKind.ui_message);

				break;
			// Same as the gold jackpot case, with a different icon.
			case NotificationCode.GLOBAL_WON_MONEY2_JACKPOT:
				if (eh.Fields.ContainsKey("winner_id") && eh.Fields["winner_id"].ToString().Trim() == Instance.Player.m_UserID.Trim())
					break;
				string msgFormat2 = Locale.GetText(1315);
				if (eh.Fields.ContainsKey("username"))
					msgFormat2 = msgFormat2.Replace("&username", "[c:#FEA388FF]" + eh.Fields["username"]);

				if (eh.Fields.ContainsKey("winning"))
					msgFormat2 = msgFormat2.Replace("&winning", ((int)eh.Fields["winning"]).ToString());

				ShowDialog("ib_jackpot", Locale.GetText(1292), msgFormat2, SoundKind.ui_message);

				break;

			case NotificationCode.FRIENDSHIP_REQUEST:
				string msgFormat3 = Locale.GetText(1333);
				if (eh.Fields.ContainsKey("user_name"))
					msgFormat3 = msgFormat3.Replace("&name", IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.playerName) + eh.Fields["user_name"]);

				// The user id and message id default to 0 when absent; OnFriendRequestDialog reads
				// the user id from its sender argument.
				int user_id = 0;
				if (eh.Fields.ContainsKey("user_id"))
					user_id = (int)eh.Fields["user_id"];

				int msg_id = 0;
				if (eh.Fields.ContainsKey("id"))
					msg_id = (int)eh.Fields["id"];

				ShowDialog(msg_id, "ib_friends", Locale.GetText(1331), msgFormat3, new ArrayList {DialogButton.Accept, DialogButton.Reject}, 
								new DialogCallback(OnFriendRequestDialog), SoundKind.ui_message, user_id);
				break;
			case NotificationCode.FRIENDSHIP_CONFIRMED:
				string msgFormat5 = Locale.GetText(1335);
				if (eh.Fields.ContainsKey("user_name"))
					msgFormat5 = msgFormat5.Replace("&name", IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.playerName) + eh.Fields["user_name"]);
				// Both friendship updates mark the friends list as loaded and notify listeners
				// before the dialog opens.
				OnFriendshipChanged(null, null);
				ShowDialog("ib_friends", Locale.GetText(1334), msgFormat5, SoundKind.ui_message);
				break;
			case NotificationCode.FRIENDSHIP_CANCELED:
				string msgFormat6 = Locale.GetText(1337);
				if (eh.Fields.ContainsKey("user_name"))
					msgFormat6 = msgFormat6.Replace("&name", IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.playerName) + eh.Fields["user_name"]);
				OnFriendshipChanged(null, null);
				ShowDialog("ib_friends", Locale.GetText(1336), msgFormat6, SoundKind.ui_message);
				break;
			case NotificationCode.MAIL_REQUIRED_CONFIRM:
				// "time_left" must be present in the fields.
				ShowVerifyEmailPopup(false, "[c:#feb7b5ff]" + eh.Fields["time_left"]);
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Fills &amp;email and &amp;date in the message and offers ReSend with Later, or ReSend with
	/// Exit when locked. The dialog is 10 units taller than the default layout, and locked reaches
	/// OnReSendDialog as its sender.
	/// </summary>
	internal static void ShowVerifyEmailPopup(bool locked, string date)
	{
		string closeTimeStr = Locale.GetText(1460);
		closeTimeStr = closeTimeStr.Replace("&email", "[c:#feb7b5ff]" + Instance.Player.mailAddress);
		DialogWindowData pos;
		ArrayList buttons = new ArrayList { DialogButton.ReSend, DialogButton.Later };
		closeTimeStr = closeTimeStr.Replace("&date", date);

		if (locked)
		{
			buttons = new ArrayList { DialogButton.ReSend, DialogButton.Exit };
		}
		pos = CreateDefaultDialog();
		pos.heigth += 10;
		ShowDialog("ib_shr_find", string.Empty, closeTimeStr,
			buttons, null, new DialogCallback(Instance.OnReSendDialog), SoundKind.ui_negative, locked, 147, pos);
	}
	/// <summary>
	/// ReSend sends a mail-confirmation packet, quitting once the server responds when the sender
	/// is true; Exit quits at once. Always returns true.
	/// </summary>
	bool OnReSendDialog(object sender, DialogButton bt)
	{
		bool quitAfterSend = false;
		if (sender != null && sender is bool)
			quitAfterSend = (bool)sender;

		if (bt == DialogButton.ReSend)
		{
			SendMailConfirmPacket httpComm = new SendMailConfirmPacket();
			if (quitAfterSend)
				ServerHandler.SendPacketWithHandler(httpComm, OnQuitAfterResend);
			else
				ServerHandler.SendPacket(httpComm);
		}
		if (bt == DialogButton.Exit)
		{
			Application.Quit();
		}
		return true;
	}
	void OnQuitAfterResend(object sender, EventArgs e)
	{
		Application.Quit();
	}
	bool OnRateDialog(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Rate)
			OpenMarket();
		return true;
	}
	/// <summary>
	/// The sender is used as the user id only when it is exactly an int, otherwise 0. Accept
	/// confirms the friendship and refreshes listeners on the response; Reject sends a delete with
	/// no callback.
	/// </summary>
	bool OnFriendRequestDialog(object sender, DialogButton bt)
	{
		int userId = 0;
		if (sender != null && sender.GetType() == typeof(int))
			userId = (int)sender;
		if (bt == DialogButton.Accept)
		{
			Packet httpComm = new ConfirmFriendshipPacket(userId);
			ServerHandler.SendPacketWithHandler(httpComm, OnFriendshipChanged);
		}
		if (bt == DialogButton.Reject)
		{
			Packet httpComm = new DeleteFriendshipPacket2(userId);
			ServerHandler.SendPacket(httpComm);
		}
		return true;
	}
	/// <summary>
	/// Raises FriendsLoadedHandler with null arguments after setting the flag.
	/// </summary>
	void OnFriendshipChanged(object sender, EventArgs e)
	{
		FriendsLoaded = true;
		if (FriendsLoadedHandler != null)
			FriendsLoadedHandler(null, null);
	}
	/// <summary>
	/// Only the Treasury button navigates; every button returns true.
	/// </summary>
	bool OnGoldTreasuryDialog(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Treasury)
			ChangeScreen(ScreenId.gold_treasury, new ScreenState2());
		return true;
	}
	bool OnShroomsTreasuryDialog(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Treasury)
			ChangeScreen(ScreenId.shrooms_treasury, new ScreenState2());
		return true;
	}
	/// <summary>
	/// CheckPrice with -1 decides affordability. If affordable, the building is bought and the
	/// response handler depends on its type. Otherwise the lack-of-gold and lack-of-shrooms dialogs
	/// open for each nonzero cost slot, so both can appear.
	/// </summary>
	void OpenBuildingDialog(BuildingType m_Building)
	{
		BuildingState mh;
		if (BuildingManager.CheckPrice(out mh, -1, m_Building))
		{
			Packet httpComm = new BuildingBuyPacket(m_Building.ToString());
			System.EventHandler EventHandler = null;
			if (m_Building == BuildingType.gold_treasury)
			{
				EventHandler = new System.EventHandler(OnGoldTreasuryClick);
			}
			else
			{
				EventHandler = new System.EventHandler(OnShroomsTreasuryCollected);
			}
			ServerHandler.SendPacketWithHandler(httpComm, EventHandler);
		}
		else
		{
			if (mh.Cost[0] > 0)
				BuildingManager.ShowLackOfGold(m_Building, new DialogCallback(OnBuildingChoice));
			if (mh.Cost[1] > 0)
				BuildingManager.ShowLackOfShrooms(m_Building, new DialogCallback(OnBuildingChoice));
		}
	}
	/// <summary>
	/// Each choice removes dialog 93 before changing screens. The cave needs level 7, so at level 6
	/// dialog 132 opens instead; other buttons do nothing.
	/// </summary>
	bool OnBuildingChoice(object sender, DialogButton bt)
	{
		switch (bt)
		{
			case DialogButton.Cave:
				ScreenBase.RemoveDialog(93);
				if (Player.GetLevel() < 7)
				{
					ScreenBase.OpenDialogWindow(132);
					return true;
				}
				ChangeScreen(ScreenId.cave, new ScreenState2());
				break;
			case DialogButton.Dealer:
				ScreenBase.RemoveDialog(93);
				ChangeScreen(ScreenId.shrooms, new ScreenState2());
				break;
			case DialogButton.Arena:
				ScreenBase.RemoveDialog(93);
				ChangeScreen(ScreenId.arena, new ScreenState2());
				break;

		}
		return true;
	}
	/// <summary>
	/// Like OpenBuildingDialog but checks the price with 1. A gold treasury purchase ends in
	/// OnTreasuryButtonPressed, while any other building chains into OnGoldTreasuryCollected.
	/// </summary>
	private void ProcessBuildingExpired(BuildingType m_Building)
	{
		BuildingState mh;

		if (BuildingManager.CheckPrice(out mh, 1, m_Building))
		{
			Packet httpComm = new BuildingBuyPacket(m_Building.ToString());
			System.EventHandler EventHandler = new System.EventHandler(OnGoldTreasuryCollected);
			if (m_Building == BuildingType.gold_treasury)
			{
				EventHandler = new System.EventHandler(OnTreasuryButtonPressed);
			}
			
			ServerHandler.SendPacketWithHandler(httpComm, EventHandler);
		}
		else
		{
			if (mh.Cost[0] > 0)
				BuildingManager.ShowLackOfGold(m_Building, new DialogCallback(OnBuildingChoice));
			if (mh.Cost[1] > 0)
				BuildingManager.ShowLackOfShrooms(m_Building, new DialogCallback(OnBuildingChoice));
		}
	}
	/// <summary>
	/// Buys the shrooms treasury when the player can build it and opens its screen after the server
	/// responds; otherwise opens the screen at once.
	/// </summary>
	void OnGoldTreasuryCollected(object sender, System.EventArgs e)
	{
		if (Player.CanBuild(BuildingType.shrooms_treasury))
		{
			Packet httpComm = new BuildingBuyPacket(BuildingType.shrooms_treasury.ToString());
			ServerHandler.SendPacketWithHandler(httpComm, OnShroomsTreasuryCollected);
		}
		else
		{
			OnShroomsTreasuryCollected(null, null);
		}
	}

	/// <summary>
	/// Opens the shrooms treasury building screen with no extra state.
	/// </summary>
	void OnShroomsTreasuryCollected(object sender, System.EventArgs e)
	{
		this.OpenBuildingScreen(BuildingType.shrooms_treasury, null);
	}
}
