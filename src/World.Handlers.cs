/*
 * Event handlers and static helpers that tie the game world to server packets, dialogs, screen
 * navigation, audio playback, asset loading, building data and the Android plugin. Many handlers
 * chain work through ServerHandler.SendPacketWithHandler, so the next step runs only when the
 * previous packet's response arrives. For example, ScreenBattlefieldResult requests items, then
 * state, and then RestoreScreenStack rebuilds the screen stack and asks for shop items before
 * OnLoginCompleted opens the target screen. Shared fields such as pendingLocation, questArgs,
 * rezultfromplugin and the audio settings carry state between these steps. Settings setters
 * persist to PlayerPrefs and apply the value at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public partial class World : MonoBehaviour
{
	private void OnGoldTreasuryClick(object sender, EventArgs e)
	{
		// A null sender never equals this, so a treasury click always pushes the current level to
		// BuildingManager.
		this.UpdateBuildingLevel(BuildingType.gold_treasury, null);
	}

	/// <summary>
	/// Reads the player's current level of the building. BuildingManager is notified only when the
	/// call did not come from this World instance.
	/// </summary>
	private void UpdateBuildingLevel(BuildingType m_Building, object sender)
	{
		int level = Player.GetBuildingLevel(m_Building);
		// Calls made with this as sender only read the level and skip the notification.
		if (sender != this)
		{
			BuildingManager.OnBuildingLevelChanged(level, m_Building);
		}
	}

	private void OnTreasuryButtonPressed(object sender, EventArgs e)
	{
		// When the player can build, the view refreshes only after the server answers the buy
		// packet. Otherwise it refreshes at once with the unchanged level.
		if (Player.CanBuild(BuildingType.gold_treasury))
		{
			Packet p = new BuildingBuyPacket(BuildingType.gold_treasury.ToString());
			ServerHandler.SendPacketWithHandler(p, new EventHandler(OnGoldTreasuryClick));
		}
		else
		{
			OnGoldTreasuryClick(null, null);
		}
	}

	private void ShowEventNotice(NotificationData eh)
	{
		// Shows a notice dialog with a fixed title and a localized hint. The notification data
		// passed in is not read.
		ShowDialog(new DialogRequest
		{
			sound = SoundKind.ui_pop_up,
			Title = "ib_notice",
			Hint = Locale.GetText(1483)
		});
	}

	private void ShowTreasuryDialog(NotificationData eh)
	{
		// Asks the server for fresh state before the dialog opens. The dialog does not wait for
		// the reply.
		Packet p = new RequestStatePacket();
		ServerHandler.SendPacket(p);

		DialogOptions eh3 = new DialogOptions();
		eh3.UseHtmlParams = true;

		eh3.HtmlParams = new Dictionary<string, object>();
		string text = string.Empty;

		// A missing userbuilding field leaves text empty. No window id or host is then set, but
		// the dialog still opens.
		if (eh.Fields.ContainsKey("userbuilding"))
		{
			text = (string)eh.Fields["userbuilding"];
		}
		// The building is chosen by comparing enum names: the gold treasury uses window 148 with
		// OnGoldTreasuryDialog, the shrooms treasury uses window 149 with OnShroomsTreasuryDialog.
		if (text == BuildingType.gold_treasury.ToString())
		{
			eh3.WindowId = 148;
			eh3.SetHost(new DialogCallback(OnGoldTreasuryDialog));
		}
		if (text == BuildingType.shrooms_treasury.ToString())
		{
			eh3.WindowId = 149;
			eh3.SetHost(new DialogCallback(OnShroomsTreasuryDialog));
		}
		eh3.HtmlParams.Add("userbuilding", GetLocalizedPlaceName(text));
		ScreenBase.OpenDialog(new DialogController(eh3));
	}

	private void HandleNewsArenaWindows(NotificationData eh)
	{
		if (UseDebugLog)
		{
			UnityEngine.Debug.LogWarning(" ########   ShowNewsArenaWindow");
		}
		DialogOptions eh2 = new DialogOptions();
		eh2.WindowId = 123;
		eh2.UseHtmlParams = true;

		eh2.HtmlParams = new Dictionary<string, object>();
		// The literal "name" is the fallback. A user_name field overrides name because it is
		// checked second.
		string value = "name";
		if (eh.Fields.ContainsKey("name"))
		{
			value = (string)eh.Fields["name"];
		}
		if (eh.Fields.ContainsKey("user_name"))
		{
			value = (string)eh.Fields["user_name"];
		}
		eh2.HtmlParams.Add("name", value);
		// A won fight switches to window 125 and adds reward and brag text. The brag text reads
		// money1 from the fields and substitutes &user, &opponent and &reward.
		if (eh.Request == NotificationCode.FIGHT_USER_WON)
		{
			eh2.WindowId = 125;
			eh2.HtmlParams.Add("reward", NewsBoardScreen.GetReward(eh.Request, eh.Fields));
			eh2.BragText = Locale.GetText(ClientTextId.LBL_BRAG_ARENA).Replace("&user", Player.GetName()).Replace("&opponent", value).Replace("&reward", eh.Fields["money1"] + " " + Locale.GetText(ClientTextId.LBL_GOLD));
		}

		// During the tutorial the dialog gets a single Ok button, so only one choice is offered.
		if (Player.inTutorial)
		{
			eh2.ButtonList = new ArrayList();
			eh2.ButtonList.Add(DialogButton.Ok);
			eh2.ShowButton = true;
		}
		ScreenBase.OpenDialog(new DialogController(eh2));
	}

	private void HandleQuestEvent(NotificationData eh)
	{
		if (UseDebugLog)
		{
			UnityEngine.Debug.Log(" + QuestHandle + ");
		}

		// On the quest screen it switches to the quest battlefield. If the quest battlefield is
		// already showing, it reopens it with the two extra flags set. On any other screen it
		// stores the fields and asks first with a dialog.
		if (GetCurrentScreenId() == ScreenId.quest)
		{
			if (UseDebugLog)
			{
				UnityEngine.Debug.Log(" + QuestHandle + 2");
			}
			ChangeScreen(ScreenId.battlefield_quest, null, eh.Fields);
		}
		else
		{
			if (UseDebugLog)
			{
				UnityEngine.Debug.Log(" + QuestHandle + 3");
			}
			if (GetCurrentScreenId() == ScreenId.battlefield_quest)
			{
				if (UseDebugLog)
				{
					UnityEngine.Debug.Log(" + QuestHandle + 4");
				}
				ChangeScreen(ScreenId.battlefield_quest, null, eh.Fields, true, true);
			}
			else
			{
				// Kept in questArgs so OnQuestDialogClosed can open the battlefield with these
				// fields after the dialog is answered.
				questArgs = eh.Fields;
				DialogOptions eh2 = new DialogOptions();
				string text = string.Empty;

				if (questArgs.ContainsKey("quest_name"))
				{
					text = questArgs["quest_name"].ToString();
					// Double spaces are collapsed once, then a color tag is inserted after each
					// remaining space. For example, "Dark  Forest" becomes "Dark Forest" and then
					// "Dark [c:#FEA388FF]Forest".
					text = text.Trim().Replace("  ", " ").Replace(" ", " [c:#FEA388FF]");
				}

				eh2.WindowId = (115);
				eh2.HtmlParams = new Dictionary<string, object>();
				eh2.HtmlParams.Add("questname", text);
				eh2.UseHtmlParams = true;
				eh2.SetHost(new DialogCallback(OnQuestDialogButton));
				if (Player.inTutorial)
				{
					eh2.ButtonList = new ArrayList();
					eh2.ButtonList.Add(DialogButton.Ok);
					eh2.ShowButton = true;
				}
				ScreenBase.OpenDialog(new DialogController(eh2));
			}
		}
	}

	private void OnQuestDialogClosed(object sender, EventArgs e)
	{
		// Uses questArgs set in HandleQuestEvent, so it must run after that method has stored
		// them.
		ChangeScreen(ScreenId.battlefield_quest, new ScreenState2(), questArgs);
	}

	private bool OnQuestDialogButton(object sender, DialogButton btn)
	{
		// Only Yes leads on. The screen change is made here directly when Close returns true, and
		// the same method is also handed to Close as its callback.
		if ((btn == DialogButton.Yes) &&
		    GetCurrentScreen().Close(new EventHandler(OnQuestDialogClosed), false))
		{
			OnQuestDialogClosed(null, null);
		}
		// Returns true for every button, including when nothing else is done.
		return true;
	}

	internal void ScreenBattlefieldResult(ScreenId id)
	{
		// Remembers the target screen. RestoreScreenStack and OnLoginCompleted read it after the
		// two packets below are answered.
		pendingLocation = id;
		Packet p = new PlayerItemsPacket();
		ServerHandler.SendPacketWithHandler(p, new EventHandler(OnScreenSessionRequested));
	}

	private void OnScreenSessionRequested(object sender, EventArgs e)
	{
		Packet p = new RequestStatePacket();
		// Runs only after the items packet is answered, so state is requested after items.
		ServerHandler.SendPacketWithHandler(p, new EventHandler(OnSessionStarted));
	}

	private void OnSessionStarted(object sender, EventArgs e)
	{
		RestoreScreenStack(null, null);
		// Marks data as loaded. OnApplicationPause sends its keep-alive packet only once this is
		// true.
		isDataReady = true;
	}

	private void ResetPlayerState(object sender, EventArgs e)
	{
		Player.ResetState();
	}

	internal void RestoreScreenStack(object sender, EventArgs e)
	{
		// A missing PlayerPrefs key counts as enabled. Only a stored 1 counts as enabled
		// afterwards.
		bool notificationsOn = false;
		if (!UnityEngine.PlayerPrefs.HasKey("isEnableNotifications"))
		{
			notificationsOn = true;
		}
		else
		{
			int stored = UnityEngine.PlayerPrefs.GetInt("isEnableNotifications");
			notificationsOn = stored == 1;
		}

		if (notificationsOn)
		{
			string notification = string.Empty;
			// rezultfromplugin is used once and cleared, so a plugin result steers navigation only
			// once.
			if (rezultfromplugin != string.Empty)
			{
				notification = rezultfromplugin;
				rezultfromplugin = string.Empty;
			}
			if (notification.Trim() != string.Empty)
			{
				// The text before the first '^' picks the target screen. For codes 7 and 8 the
				// second part is decoded as JSON quest-battle data, so such strings must contain a
				// '^' and a second part.
				string[] parts = notification.Split(new char[] { '^' });
				switch (parts[0])
				{
					case "-3":
						pendingLocation = ScreenId.chat;
						ChatSettings.Page = 0;
						break;
					case "-1":
						pendingLocation = ScreenId.arena;
						break;
					case "3":
					case "4":
					case "15":
						pendingLocation = ScreenId.inf_board;
						break;
					case "26":
						pendingLocation = ScreenId.inf_board;
						NewsBoardScreen._curTab = 2;
						NewsBoardScreen._curTabFriends = 0;
						break;
					case "5":
					case "6":
						pendingLocation = ScreenId.cave;
						break;
					case "7":
					case "8":
						pendingLocation = ScreenId.battlefield_quest;
						QuestManager.SetQuestBattle((Dictionary<string, object>)JsonParser.JsonDecode(parts[1]));
						break;
					case "9":
						pendingLocation = ScreenId.guard;
						break;
				}
			}
		}
		// Writes the effective setting back, so a missing key becomes a stored 1 after the first
		// run.
		SetNotificationsEnabled(notificationsOn);

		ScreenId screen = pendingLocation;
		// ScreenId.used means no pending target, so the current screen is rebuilt instead.
		if (pendingLocation == ScreenId.used)
		{
			screen = GetCurrentScreenId();
		}
		List<ScreenState2> states = new List<ScreenState2>();
		if (screen == ScreenId.intro)
		{
			screen = ScreenId.village;
		}
		if (screen == ScreenId.facebook_synch)
		{
			screen = ScreenId.village;
		}
		int steps = 0;
		// Walks the fallback chain up to the village. Each step pairs the parent screen with the
		// child's position. For example, with cave→map and map→village it records (map, cave
		// position) and then (village, map position).
		while (screen != ScreenId.village)
		{
			steps++;
			// Caps the walk at 100 steps. A screen missing from ScreenFallbacks never changes, so
			// without this cap the loop would not end.
			if (steps > 100)
			{
				break;
			}
			if (!ScreenFallbacks.ContainsKey(screen))
			{
				if (UseDebugLog)
				{
					UnityEngine.Debug.LogError("!m_TreeScreens.ContainsKey(tmp) tmp = " + screen);
				}
			}
			else
			{
				ScreenPositionData position = GetScreenPosition(screen);
				screen = ScreenFallbacks[screen];
				// A default parent ends the chain at the village.
				if (screen == default(ScreenId))
				{
					screen = ScreenId.village;
				}
				ScreenState2 state = new ScreenState2(screen, position);
				states.Add(state);
			}
		}
		// Pushes in reverse, so the village entry goes in first and the direct parent of the
		// target ends up on top.
		for (int i = states.Count - 1; i >= 0; i--)
		{
			ScreenStack.Push(states[i]);
		}
		// OnLoginCompleted runs only after the shop items have been fetched.
		MerchantInventory.RequestShopItems(new EventHandler(OnLoginCompleted));

		// On Android a purchase left pending in the bridge is resent to the server.
		// OnGetInAppRequest then clears it.
		if (Application.platform == RuntimePlatform.Android && AndroidBridge != null)
		{
			string request = AndroidBridge.CallStatic<string>("GetInAppRequest");
			string signature = AndroidBridge.CallStatic<string>("GetInAppSignature");
			if (request != string.Empty && signature != string.Empty)
			{
				Packet p = new MarketResultPacket(request, signature);
				ServerHandler.SendPacketWithHandler(p, new EventHandler(OnGetInAppRequest));
			}
		}
	}

	private void ClearReferral(object sender, EventArgs e)
	{
		// Calls the static clearReferral method on the plugin's notification class. The using
		// block disposes the Java class handle afterwards.
		using (AndroidJavaClass notificationClass = new AndroidJavaClass("com.angryheroesgame.ntf.GameNotification"))
		{
			notificationClass.CallStatic("clearReferral");
		}
	}

	private void OnLoginCompleted(object sender, EventArgs e)
	{
		// An active login dialog state cancels the pending navigation: the state is reset to
		// invalid and pendingLocation becomes used, so RestoreScreen is skipped.
		if (Instance != null && Instance.LoginHandler != null && Instance.LoginHandler.dialogData != default(LoginState))
		{
			Instance.LoginHandler.dialogData = LoginState.invalid;
			pendingLocation = ScreenId.used;
		}
		if (pendingLocation != ScreenId.used)
		{
			RestoreScreen(pendingLocation);
		}
		// Setting isGuest makes this branch run at most once while it stays true. Step 0 shows the
		// prompt. Any later step resumes at the step before the stored one.
		if (Player.inTutorial && !Player.isGuest)
		{
			Player.isGuest = true;
			if (GetCurrentScreen().GetCharacter().TutorialStep == 0)
			{
				ShowTutorialPrompt();
			}
			else
			{
				int step = GetCurrentScreen().GetCharacter().TutorialStep - 1;
				StartTutorialStep(step);
			}
		}
		isLoadingScreen = true;
		if (hasPendingUiSetup)
		{
			Instance.EventController.SetTopPanelVisible(true);
			Instance.EventController.SetSidePanelVisible(true);
		}
		// Subscribers to loginCompleted are raised after the screen and tutorial are set up.
		if (loginCompleted != null)
		{
			loginCompleted(null, null);
		}
		if (Instance != null && Instance.LoginHandler != null && Instance.LoginHandler.dialogData != default(LoginState))
		{
			if (UseDebugLog)
			{
				UnityEngine.Debug.LogError("World.ThisWorld.m_LoginHandler.m_state = " + Instance.LoginHandler.dialogData);
			}
			Instance.LoginHandler.dialogData = LoginState.invalid;
		}
	}

	#region статические сеттеры и геттеры параметров Music и Fx 
	/// <summary>
	/// Volume is kept on a 0 to 100 scale and applied divided by 100. For example, 50 gives 0.5.
	/// </summary>
	internal static void SetMusicVolume(float volume)
	{
		musicVolume = volume;
		UnityEngine.PlayerPrefs.SetFloat("MusicVolume", musicVolume);
		UnityEngine.PlayerPrefs.Save();
		Instance.SetAudioVolume(musicVolume / 100f);
	}

	internal static void SetFxVolume(float volume)
	{
		fxVolume = volume;
		UnityEngine.PlayerPrefs.SetFloat("FXVolume", fxVolume);
		UnityEngine.PlayerPrefs.Save();
		Instance.SetFxVolume2(fxVolume / 100f);
	}

	/// <summary>
	/// Persists the enabled flag but, unlike SetNotificationsEnabled, does not call NativeNotifier.
	/// </summary>
	internal static void EnableNotifications()
	{
		NotificationsEnabled = true;
		UnityEngine.PlayerPrefs.SetInt("isEnableNotifications", 1);
		UnityEngine.PlayerPrefs.Save();
	}

	internal static void SetNotificationsEnabled(bool enable)
	{
		NotificationsEnabled = enable;
		UnityEngine.PlayerPrefs.SetInt("isEnableNotifications", (enable) ? 1 : 0);
		UnityEngine.PlayerPrefs.Save();
		NativeNotifier.SetEnableNotification(enable);
	}

	internal static void SetTooltipsEnabled(bool enable)
	{
		TooltipsEnabled = enable;

		// Stores 1 for enabled and 2 for disabled.
		UnityEngine.PlayerPrefs.SetInt("isEnableTooltips", (enable)?1:2);
		UnityEngine.PlayerPrefs.Save();
	}

	internal static float GetMusicVolume()
	{
		return musicVolume;
	}

	internal static float GetFxVolume()
	{
		return fxVolume;
	}

	internal static void SetMusicEnabled(bool isEnable)
	{
		isEnableMusic = isEnable;
		UnityEngine.PlayerPrefs.SetInt("isEnableMusic", (isEnable) ? 1 : 0);
		UnityEngine.PlayerPrefs.Save();
		SetMusicEnabled2(isEnable);
	}

	internal static void SetSfxEnabled(bool isEnable)
	{
		isEnableSFX = isEnable;
		UnityEngine.PlayerPrefs.SetInt("isEnableSFX", (isEnable) ? 1 : 0);
		UnityEngine.PlayerPrefs.Save();
		Instance.SetFxEnabled(isEnable);
	}

	internal static bool IsNotificationsEnabled()
	{
		return NotificationsEnabled;
	}

	/// <summary>
	/// Backed by the isGameFocused field, so reading or writing this property reads or writes that
	/// field.
	/// </summary>
	internal static bool TooltipsEnabled
	{
		get
		{
			return isGameFocused;
		}
		set
		{
			isGameFocused = value;
		}
	}
	#endregion

	#region Звук ПП и ФОН/фоновая музыка 
	public static void PlayFx(string clip_name, PlayFlag fxFlag)
	{
		// With skipIfPlaing, playback is skipped when an object named "Audio: " plus the clip name
		// exists. That is the naming used for music objects; short effects are named "FX: ".
		if ((fxFlag != PlayFlag.skipIfPlaing) || (GameObject.Find("Audio: " + clip_name) == null))
		{
			World.PlayFx(clip_name);
		}
	}

	public static void PlayShortFx(AudioClip clip)
	{
		World.PlayShortFx(clip, -1f);
	}

	/// <summary>
	/// Same as PlayShortFx but loops, and the object is not scheduled for destruction. It plays
	/// until something else removes it.
	/// </summary>
	public static void PlayShortFxCicle(AudioClip clip, float volume)
	{
		if (clip == null)
		{
			return;
		}
		GameObject gameObject = new GameObject("FX: " + clip.name);
		gameObject.AddComponent<AudioOnGameObject>();
		gameObject.tag = "fx";
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		// -1 is the sentinel for using the stored effects volume scaled to 0 to 1.
		if (volume != -1f)
		{
			audioSource.volume = volume;
		}
		else
		{
			audioSource.volume = World.GetFxVolume() / 100f;
		}
		audioSource.loop = true;
		audioSource.Play();
	}

	public static void PlayFxCicle(string clip_name)
	{
		World.PlayFxCicle(clip_name, -1f);
	}

	public static void PlayFxCicle(string clip_name, float volume)
	{
		// Nothing is loaded when the effects volume is 0 or effects are off. A null or empty name
		// is ignored.
		if (World.fxVolume == 0f || !World.isEnableSFX)
		{
			return;
		}
		if (clip_name != null && clip_name != string.Empty)
		{
			AudioParams loadingParams = new AudioParams();
			loadingParams.Volume = volume;

			// The requested volume travels in AudioParams so the load callback can pass it on.
			ResourceCallback myWithRequest = new ResourceCallback(new LoadCallback(World.OnLoopFxLoaded), loadingParams);
			UnityEngine.Object asyncObject = ResourceCache.Load(clip_name, myWithRequest);
		}
	}

	private static void OnLoopFxLoaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		World.PlayShortFxCicle((AudioClip) assigned, ((AudioParams)wd.m_Params).Volume);
	}

	public static void PlayShortFx(AudioClip clip, float volume)
	{
		if (clip == null)
		{
			return;
		}
		GameObject gameObject = new GameObject("FX: " + clip.name);
		gameObject.AddComponent<AudioOnGameObject>();
		gameObject.tag = "fx";
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		if (volume != -1f)
		{
			audioSource.volume = volume;
		}
		else
		{
			audioSource.volume = World.GetFxVolume() / 100f;
		}
		audioSource.Play();
		// Destroys the object after the clip's length in seconds, so one-shot effects do not pile
		// up.
		UnityEngine.Object.Destroy(gameObject, clip.length);
	}

	public static void PlayFx(string clip_name)
	{
		World.PlayFx(clip_name, -1f);
	}

	public static void PlayFx(string clip_name, float volume)
	{
		if (World.fxVolume == 0f || !World.isEnableSFX)
		{
			return;
		}
		if (clip_name != null && clip_name != string.Empty)
		{
			AudioParams loadingParams = new AudioParams();
			loadingParams.Volume = volume;
			ResourceCallback myWithRequest = new ResourceCallback(new LoadCallback(World.OnFxLoaded), loadingParams);
			UnityEngine.Object asyncObject = ResourceCache.Load(clip_name, myWithRequest);
		}
	}

	private static void OnFxLoaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		World.PlayShortFx((AudioClip) assigned, ((AudioParams)wd.m_Params).Volume);
	}

	/// <summary>
	/// Plays a looping effect on the single shared AudioSourceFx2. Each call replaces the previous
	/// clip, so only one such loop plays at a time.
	/// </summary>
	public static void PlayFx2(string clip_name)
	{
		if (World.fxVolume == 0f || !World.isEnableSFX)
		{
			return;
		}
		if (clip_name != null && clip_name != string.Empty)
		{
			AudioParams loadingParams = new AudioParams();
			ResourceCallback myWithRequest = new ResourceCallback(new LoadCallback(World.OnFx2Loaded), loadingParams);
			UnityEngine.Object asyncObject = ResourceCache.Load(clip_name, myWithRequest);
			// When UseResources is off, the object returned by the load is handed to the callback
			// right away.
			if (!World.UseResources)
			{
				World.OnFx2Loaded(asyncObject, myWithRequest);
			}
		}
	}

	private static void OnFx2Loaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		// The old source is stopped and destroyed and a fresh one is added to World's GameObject,
		// so the previous loop is cut off.
		AudioSourceFx2.Stop();
		AudioSourceFx2.clip = null;
		UnityEngine.Object.DestroyImmediate(AudioSourceFx2);
		AudioSourceFx2 = World.Instance.gameObject.AddComponent<AudioSource>();
		AudioSourceFx2.clip = (AudioClip) assigned;
		AudioParams resourceLoadingParams = (AudioParams) wd.m_Params;
		AudioSourceFx2.loop = true;
		// The volume comes from the stored effects volume. The AudioParams read above is not used.
		AudioSourceFx2.volume = World.fxVolume / 100f;
		AudioSourceFx2.Play();
	}

	internal static void DisableMusic()
	{
		SetMusicEnabled2(false);
	}

	internal static void PlayMusic(string clip_name, bool loop, bool fromPosition, bool force_destroy)
	{
		World.PlayMusicWithVolume(clip_name, loop, fromPosition, force_destroy, 1.0f);
	}

	internal static void PlayMusicWithVolume(string clip_name, bool loop, bool fromPosition, bool force_destroy, float volumepercent)
	{
		// Music is skipped entirely when the music volume is 0 or music is off.
		if (World.musicVolume == 0f || !World.isEnableMusic)
		{
			return;
		}
		// The same name as the current track only updates the existing object's custom volume. A
		// new name is recorded before loading, so repeated calls during the load do not start a
		// second load.
		if (clip_name != World.CurrentMusicName)
		{
			World.CurrentMusicName = clip_name;
			ResourceCallback myWithRequest = new ResourceCallback(new LoadCallback(World.OnMusicLoaded), new AudioParams
			{
				FromPosition = fromPosition,
				Loop = loop,
				Volume = volumepercent
			});
			UnityEngine.Object asyncObject = ResourceCache.Load(clip_name, myWithRequest);
			if (!World.UseResources)
			{
				World.OnMusicLoaded(asyncObject, myWithRequest);
			}
		}
		else
		{
			GameObject gameObject = GameObject.Find("Audio: " + clip_name);
			if (gameObject != null)
			{
				AudioOnGameObject component = gameObject.GetComponent<AudioOnGameObject>();
				component.customPercentVolume = volumepercent;
				component.UpdateVolume();
			}
		}
	}

	private static void OnMusicLoaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		AudioClip audioClip = (AudioClip) assigned;
		AudioParams resourceLoadingParams = (AudioParams) wd.m_Params;
		// Every current music object starts fading out and is destroyed 1500 seconds later. A new
		// one tagged "audio" is then created for this clip.
		GameObject[] array = GameObject.FindGameObjectsWithTag("audio");
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			AudioOnGameObject component = gameObject.GetComponent<AudioOnGameObject>();
			component.StartCoroutine("FadeOutMusic");
			UnityEngine.Object.Destroy(gameObject, 1500f);
		}
		GameObject gameObject2 = new GameObject("Audio: " + audioClip.name);
		AudioOnGameObject audioOnGameObject = gameObject2.AddComponent<AudioOnGameObject>();
		gameObject2.tag = "audio";
		AudioSource audioSource = gameObject2.AddComponent<AudioSource>();
		audioSource.clip = audioClip;
		audioSource.volume = World.GetFxVolume() / 100f;
		audioSource.Play();
		// Resumes from a saved position in floatValues when FromPosition is set and the clip name
		// has an entry. Otherwise it starts at 0.
		if (resourceLoadingParams.FromPosition && audioSource.clip != null && World.floatValues.ContainsKey(audioSource.clip.name))
		{
			audioSource.time = World.floatValues[audioClip.name];
		}
		else
		{
			audioSource.time = 0f;
		}
		audioSource.loop = resourceLoadingParams.Loop;
		// Stores the target fade-in volume, the music volume scaled to 0 to 1. Playback then
		// starts silent at volume 0.
		World.lastUpdateTime = World.musicVolume / 100f;
		audioSource.volume = 0f;
		audioSource.Play();
		audioOnGameObject.SetCustomVolume(resourceLoadingParams.Volume);
		if (!World.UsePathList)
		{
			World.Instance.StartCoroutine("FadeInMusic", gameObject2);
		}
	}

	private IEnumerator FadeInMusic(GameObject go)
	{
		// Raises the volume in equal steps from 0. The last step reaches (steps−1)/steps of the
		// target. For example, with 10 steps and a 0.8 target it goes 0, 0.08, up to 0.72.
		for (int i = 0; i < World.millisecondsFadeStep; i++)
		{
			if (go && go.audio != null && go.audio.clip)
			{
				go.audio.volume = i * World.lastUpdateTime / World.millisecondsFadeStep;
			}
			yield return new WaitForMilliseconds(World.millisecondsFadeTime / World.millisecondsFadeStep);
		}
		yield break;
	}
	#endregion


	/// <summary> 
	/// Загрузка текстуры battle dialog картинки, иконки и т.д.; из сети или нет - не важно
	/// </summary>
	public static Texture2D LoadTextureAsync(string name, string url, bool from_web, ResourceCallback wclb, bool unloaded)
	{
		// Starts a coroutine load with the caller's callback and returns a placeholder texture
		// right away.
		World.StartObjectLoad(new ResourceEntry
		                     {
		                     	url = url,
		                     	Category = wclb,
		                     	IsRequested = unloaded,
		                     	name = name
		                     });

		return GetEmptyTexture();
	}

	// Загрузка текстуры картинки, иконки и т.д.
	// ! тоже стартер корутины, как и из метода StartObjectLoad
	public static Texture2D LoadTextureAsync(string name, string url, bool from_web, bool unloaded)
	{
		// Here the placeholder is also handed to the load entry as its Asset, and the same object
		// is returned.
		Texture2D t2d = GetEmptyTexture();
		World.StartObjectLoad(new ResourceEntry
		                     {
		                     	Asset = t2d,
		                     	url = url,
		                     	IsRequested = unloaded,
		                     });

		return t2d;
	}

	public static TextAsset LoadTextAssetAsync(string url, LoadCallback clb)
	{
		WWW w = new WWW(url);
		// Returns null at once. The result is delivered only through the callback once the
		// coroutine finishes.
		World.Instance.StartCoroutine(LoadTextAssetRoutine(w, clb));
		return null;
	}

	private static IEnumerator LoadTextAssetRoutine(WWW w, LoadCallback clb)
	{
		yield return w;
		TextAsset mydatastr = null;
		// A failed request or a missing bundle gives the callback null. Unload(false) frees the
		// bundle but keeps the loaded TextAsset.
		if (string.IsNullOrEmpty(w.error) && w.assetBundle != null)
		{
			mydatastr = (TextAsset)w.assetBundle.Load(w.assetBundle.mainAsset.name, typeof(TextAsset));
			w.assetBundle.Unload(false);
		}
		w.Dispose();
		if (clb != null)
		{
			clb(mydatastr, new ResourceCallback(clb, null));
		}
	}

	public static AudioClip LoadAudioClipAsync(string name, string url, ResourceCallback wclb)
	{
		// Always returns null. The clip reaches the caller only through the callback.
		AudioClip audioClip = null;
		World.StartObjectLoad(new ResourceEntry
		                     {
		                     	Asset = audioClip,
		                     	url = url,
		                     	Category = wclb,
		                     	name = name
		                     });
		return audioClip;
	}

	public static GameObject LoadGameObjectAsync(string name, string url, ResourceCallback wclb, out bool use_rez)
	{
		// use_rez is always false and the result is always null. The object comes only through the
		// callback.
		use_rez = false;
		World.StartObjectLoad(new ResourceEntry
		                     {
		                     	name = name,
		                     	Asset = null,
		                     	url = url,
		                     	Category = wclb,
		                     	IsGameObject = true
		                     });	
		return null;
	}

	// Загрузка шрифта
	public static Font LoadFontAsync(string name, string url, ResourceCallback wclb, out bool use_rez, bool unloaded)
	{
		use_rez = false;
		World.StartObjectLoad(new ResourceEntry
		                     {
		                     	Asset = null,
		                     	url = url,
		                     	Category = wclb,
		                     	IsRequested = unloaded,
		                     	name = name,
		                     });
		return null;
	}

	private static void StartObjectLoad(ResourceEntry lw)
	{
		// Starts the coroutine by name, so a method named ObjectLoadAsync must exist on World.
		World.Instance.StartCoroutine("ObjectLoadAsync",  lw);
	}

	/// <summary>
	///поставил \ снял на паузу
	/// </summary>
	private void OnApplicationPause()
	{
		// Sends a time sync packet with no response handler.
		Packet p_Exit = new SyncTimePacket();
		ServerHandler.SendPacketWithHandler(p_Exit, null);

		// Leaves building mode and shows a success dialog when the app pauses in that mode.
		if (isBuildingMode)
		{
			ShowDialog("ib_success", Locale.GetText(1319), Locale.GetText(1320), SoundKind.ui_positive);
			isBuildingMode = false;
		}
		if (UseDebugLog)
		{
			UnityEngine.Debug.Log("=====================================   OnApplicationPause =========================================");
		}

		EnsureScreenHandler();

		if (World.m_UsePause)
		{
			// Toggles IsSuspended only once the world has started, so successive calls alternate
			// between suspended and resumed.
			if (IsStarted)
			{
				if (IsSuspended)
				{
					IsSuspended = false;
				}
				else
				{
					IsSuspended = true;
				}
			}
			String tmp = NativeNotifier.GetActiveNotification();
			// An active notification whose first '^' part is "-1" opens the arena, unless the
			// arena is already showing.
			if (tmp != string.Empty)
			{
				string[] dt = tmp.Split(new char[] { '^' });
				if (dt.Length > 0)
				{
					if ((dt[0] == "-1") && (GetCurrentScreenId() != ScreenId.arena))
					{
						RestoreScreen(ScreenId.arena);
					}
				}
			}
			if (!StyleSkinManager.bUseStartGameSkin)
			{
				NativeNotifier.SetSessionParamInPlugin();
				NativeNotifier.SetFocus();
				// Sends a blank packet only after OnSessionStarted has set isDataReady.
				if (isDataReady)
				{
					Packet p_char = new BlankPacket();
					ServerHandler.SendPacket(p_char);
				}
			}
		}
		else
		{
			// Without pause support the app quits, unless drawing while suspended is allowed.
			if (AllowDrawWhenSuspended)
			{
				return;
			}
			Application.Quit();
		}
	}

	private void InitializeScreenHandler()
	{
		EnsureScreenHandler();
	}

	private void EnsureScreenHandler()
	{
		// Adds the ScreenHandler component only once. Later calls reuse the stored one.
		if (screenHandler == null)
		{
			if (UseDebugLog)
			{
				UnityEngine.Debug.Log("********");
			}
			screenHandler = base.gameObject.AddComponent<ScreenHandler>();
		}
	}

	internal static BuildingType GetBuildingForScreen(ScreenId id)
	{
		// The building tables are loaded on first use, or again when they are empty.
		if (locationByBuilding == null || locationByBuilding.Count == 0)
		{
			LoadBuildingData();
		}
		if (locationByBuilding.ContainsKey(id))
		{
			return locationByBuilding[id];
		}
		return BuildingType.invalid;
	}

	internal static ScreenId GetScreenForBuilding(string bld)
	{
		if (locationByBuilding == null || locationByBuilding.Count == 0)
		{
			LoadBuildingData();
		}
		// Linear search matching on the enum name. ScreenId.init is returned when no building
		// matches.
		foreach (KeyValuePair<ScreenId, BuildingType> pair in locationByBuilding)
		{
			if (pair.Value.ToString() == bld)
			{
				return pair.Key;
			}
		}
		return ScreenId.init;
	}

	internal static ScreenId GetScreenForBuildingType(BuildingType bld)
	{
		return GetScreenForBuilding(bld.ToString());
	}

	internal static string GetBuildingEntryName(BuildingType bd, int lvl)
	{
		if (buildingDataByBuilding == null || buildingDataByBuilding.Count == 0)
		{
			LoadBuildingData();
		}
		if (!buildingDataByBuilding.ContainsKey(bd))
		{
			return string.Empty;
		}
		string[] entryNames = buildingDataByBuilding[bd].m_EntryNames;
		// Levels past the end are clamped to the last name. For example, with 3 names, level 5
		// returns names[2]. No names gives an empty string.
		if (entryNames.Length <= lvl)
		{
			if (entryNames.Length != 0)
			{
				return entryNames[entryNames.Length - 1];
			}
			return string.Empty;
		}
		return entryNames[lvl];
	}

	private static void LoadBuildingData()
	{
		locationByBuilding = new Dictionary<ScreenId, BuildingType>();
		buildingDataByBuilding = new Dictionary<BuildingType, BuildingData>();
		TextAsset asset = (TextAsset)ResourceCache.Load("BuildData");
		// Splits on both '\r' and '\n' and drops empty entries, so blank lines and Windows line
		// endings add no records.
		string[] lines = asset.text.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < lines.Length; i++)
		{
			BuildingData data = new BuildingData();
			data.Load(lines[i]);
			// Dictionary.Add throws on a duplicate key, so every screen and every building type
			// must appear only once in BuildData.
			locationByBuilding.Add(data.m_screen, data.m_TypeBuild);
			buildingDataByBuilding.Add(data.m_TypeBuild, data);
		}
	}

	internal static bool HasGoogleAccount()
	{
		string accountName = string.Empty;
		// Queries Android's AccountManager for accounts of type com.google. Only the first
		// account's name is checked.
		using (AndroidJavaClass accountManagerClass = new AndroidJavaClass("android.accounts.AccountManager"))
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject application = activity.Call<AndroidJavaObject>("getApplication");
				AndroidJavaObject accountManager = accountManagerClass.CallStatic<AndroidJavaObject>("get", application);
				AndroidJavaObject accounts = accountManager.Call<AndroidJavaObject>("getAccountsByType", "com.google");
				AndroidJavaObject[] accountList = AndroidJNIHelper.ConvertFromJNIArray<AndroidJavaObject[]>(accounts.GetRawObject());
				if (accountList.Length > 0)
				{
					accountName = accountList[0].Get<string>("name");
				}
			}
		}
		return accountName != string.Empty;
	}

	internal static string GetGoogleAccountName()
	{
		using (AndroidJavaClass accountManagerClass = new AndroidJavaClass("android.accounts.AccountManager"))
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject application = activity.Call<AndroidJavaObject>("getApplication");
				AndroidJavaObject accountManager = accountManagerClass.CallStatic<AndroidJavaObject>("get", application);
				AndroidJavaObject accounts = accountManager.Call<AndroidJavaObject>("getAccountsByType", "com.google");
				AndroidJavaObject[] accountList = AndroidJNIHelper.ConvertFromJNIArray<AndroidJavaObject[]>(accounts.GetRawObject());
				if (accountList.Length > 0)
				{
					return accountList[0].Get<string>("name");
				}
			}
		}
		return string.Empty;
	}

	internal static string GetUserEmail()
	{
		// Prefers a stored non-blank user_mail, then the first Google account name, then the
		// server session key.
		string mail = UnityEngine.PlayerPrefs.GetString("user_mail", string.Empty);
		if (mail.Trim() != string.Empty)
		{
			return mail;
		}
		string accountName = GetGoogleAccountName();
		if (accountName != string.Empty)
		{
			return accountName;
		}
		return ServerHandler.GetSessionKey();
	}

	internal static bool IsAlphaNumericPassword(string pass)
	{
		// Requires at least one character, so an empty password fails.
		return Regex.IsMatch(pass, "^[A-Za-z0-9]+$");
	}

	public static bool IsAlpha(string input)
	{
		// Looks for any non-letter, so an empty string counts as alphabetic.
		Regex regex = new Regex("[^a-zA-Z]");
		return !regex.IsMatch(input);
	}

	public static bool IsAlphaNumeric(string input)
	{
		Regex regex = new Regex("[^a-zA-Z0-9]");
		return !regex.IsMatch(input);
	}

	public static bool IsAlphaNumericWithUnderscores(string input)
	{
		// The character class also accepts '*' besides letters, digits and '_'.
		Regex regex = new Regex("[^a-zA-Z0-9_*]");
		return !regex.IsMatch(input);
	}

	public static string MakeAlphaNumericWithUnderscores(string input)
	{
		Regex regex = new Regex("[^a-zA-Z0-9_]*");
		return regex.Replace(input, string.Empty);
	}

	public static bool ContainsSpaces(string input)
	{
		// The class matches any whitespace character or '*'.
		Regex regex = new Regex("[\\s*]");
		return regex.IsMatch(input);
	}

	public static void InAppBuyShrooms(int shr_count)
	{
		if (AndroidBridge != null)
		{
			// Names this object and the OnGetResultPlay method as the receiver of the purchase
			// result, then starts the purchase with the player's user id.
			AndroidBridge.CallStatic("setResultDelegate", "World", "OnGetResultPlay");
			string userId = Instance.Player.m_UserID;
			AndroidBridge.CallStatic<bool>("ShroomsPurchase", shr_count, userId);
		}
	}

	public void OnGetResultPlay(string _res)
	{
		if (AndroidBridge != null)
		{
			string request = AndroidBridge.CallStatic<string>("GetInAppRequest");
			string signature = AndroidBridge.CallStatic<string>("GetInAppSignature");
			// The request and signature are sent to the server only when both are non-null and
			// non-empty.
			if (request != null && signature != null && request != string.Empty && signature != string.Empty)
			{
				Packet p = new MarketResultPacket(request, signature);
				ServerHandler.SendPacketWithHandler(p, new EventHandler(OnGetInAppRequest));
			}
		}
	}

	public void OnGetInAppRequest(object sender, EventArgs e)
	{
		if (AndroidBridge != null)
		{
			// Runs after the server answers, so the stored purchase result is cleared only once it
			// has been sent.
			AndroidBridge.CallStatic("ClearResult");
		}
	}
}
