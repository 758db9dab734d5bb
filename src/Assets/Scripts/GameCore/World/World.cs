/*
 * Holds one part of a MonoBehaviour that mixes process-wide static state with per-scene instance
 * fields, and adds small helpers for hashing, textures, materials, item image names, screen camera
 * positions, HUD balloons, localized names and an update dialog. Listener registries are static
 * multicast delegates that change only through synchronized add/remove pairs. Many static helpers
 * go through World.Instance, and several of them do not check it for null, so the scene object
 * must be assigned before they run. Two flows cross methods through shared fields:
 * OpenUpdateDialog stores externalUrl for OnUpdateDownloadClicked, and Brag stores
 * PendingFeedMessage while OnBragDialogClosed decides between a Facebook login and clearing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Runtime.CompilerServices;
using UnityEngine;
using IxtaFen;
using System.Reflection;

public partial class World : MonoBehaviour
{
	internal const int defaultPriority = 15;
	private List<BuildingType> pendingBuildings = new List<BuildingType>();
    [UnityEngine.SerializeField]
	internal GameObject m_UIAnchor;
    internal bool hasPendingUiSetup;

	internal static bool isCheatEnabled = false;
	internal static bool IsModalOpen = false;
	internal static bool isSoundMuted = false;
	internal static bool IsPopupVisible = false;
	internal static string PopupText = string.Empty;

	internal static TimerKind CurrentOverlay = TimerKind.count;

	internal static Texture2D emptyTexture = null;
	internal static Texture2D placeholderTexture = null;
	/// <summary>
	/// Shared scene instance. SetCurrentLevel, OpenUpdateDialog, IsSpecialLevel,
	/// UpdateLabelElement, GetScreenPosition, SetTimeScaled and Brag dereference it without a null
	/// check. GetScaleMode, GetLayoutScale, IsTempUser and ScaleCoeff fall back to defaults when it
	/// is null.
	/// </summary>
	internal static World Instance = null;
	internal static FightData sceneData = null;
	/// <summary>
	/// Keyed by NotificationCode. AddPendingEvent keeps the first entry for a key and ignores later
	/// ones.
	/// </summary>
	private Dictionary<NotificationCode, ScreenState> PendingEvents;
	internal static IxtaFen.HTMLContent HtmlOverlay = null;
	internal bool isLoadingScreen = false;
	internal CameraScenePos CameraScene;
	private ScreenHandler screenHandler;
	private bool IsSuspended = false;
	internal bool IsLoaded = false;
	internal static bool isNetworkBusy = false;
	private bool IsStarted;

    public static FacebookController m_Facebook;
	public static bool m_UsePause = true;
	internal LoadingIndicator GameStateHolder;
	internal bool isInputEnabled = true;
	internal static bool isQuitRequested = false;
	internal static bool isSaveRequested = false;
	internal static bool FriendsLoaded = true;
	internal static bool isRewardPending = false;
	internal static int RequiredSpaceMb = 0;
	internal static int shroomCount = 0;
	internal static double ElapsedTime = 0;
	private static int currentLevel = 0;
	internal static Material defaultMaterial = null;
	internal SkillBalloon Toast;
	internal ExitConfirmDialog LoginHandler;
	internal bool TutorialObjectLoading = false;
	internal bool isMapVisible = false;
	internal bool isSceneLoading = false;
	internal ScreenScaler ScreenScaler;
	/// <summary>
	/// Static lookup tables, so their contents outlive any one World instance.
	/// </summary>
	private static Dictionary<ScreenId, BuildingType> locationByBuilding = new Dictionary<ScreenId, BuildingType>();
	private static Dictionary<BuildingType, BuildingData> buildingDataByBuilding = new Dictionary<BuildingType, BuildingData>();
	internal EventController EventController;
	internal static Dictionary<string, List<ResourceEntry>> listenersByName = new Dictionary<string, List<ResourceEntry>>();
	internal Dictionary<string, UnityEngine.Object> loadedObjects = new Dictionary<string, UnityEngine.Object>();
	internal static GameObject rootObject = null;
	internal static bool HasEnoughMemory = false;
	internal static ScreenId lastLocation = ScreenId.invalid;
	internal static ScreenId previousLocation = ScreenId.invalid;
	internal static ScreenId PreviousScreenId = ScreenId.invalid;
	private bool IsDisabled = false;
	private DeviceOrientation LastOrientation = DeviceOrientation.Portrait;
	internal static AndroidJavaClass AndroidBridge;
	[UnityEngine.SerializeField]
	private bool m_UsePathList = true;
	[UnityEngine.SerializeField]
	private bool m_UseDebugLog = true;
	private string currentScreenName = string.Empty;
	/// <summary>
	/// Written by OpenUpdateDialog and read by OnUpdateDownloadClicked when the Download button is
	/// pressed.
	/// </summary>
	private static string externalUrl = string.Empty;
	private Queue<LabelSlot> eventQueue = new Queue<LabelSlot>();
	private Queue<LabelSlot> secondaryEventQueue = new Queue<LabelSlot>();

	public static bool UseResources = true;
	public static bool UsePathList = false;
	public static bool UseDebugLog = false;
	private bool isTimerRunning = false;
	private FpsCounter Analytics;
	private bool IsExitPending;
	private float LastBackPressTime;
	/// <summary>
	/// Switched on and off by SetTimeScaled. Enabled and Start/Stop are set together, which has the
	/// same effect on a System.Timers.Timer.
	/// </summary>
	private System.Timers.Timer PollTimer;
	internal static string highlightColor = "#dc66c2ff";
	internal static string accentColor = "#e9b93dff";
	internal PlayerData Player;
	internal static ScreenId TargetScreenId = ScreenId.invalid;
	private ScreenId pendingLocation;
	public static AudioSource AudioSourceFx2;
	private static float fxVolume = 100f;
	private static float musicVolume = 100f;
	public static bool isEnableMusic = true;
	public static bool isEnableSFX = true;
	public bool m_Statistic = true;
	public ScreenCurrLastPair[] m_ScreenCurrLastPair;
	private Dictionary<ScreenId, ScreenId> ScreenFallbacks = new Dictionary<ScreenId, ScreenId>();
	private Stack<ScreenState2> ScreenStack = new Stack<ScreenState2>();
	internal TimerManager LoaderHandler;
	internal static Queue<TimedCallback> PendingPackets = new Queue<TimedCallback>();
	private static bool isTimeScaled = false;
	/// <summary>
	/// Reference window of 800 by 480 units.
	/// </summary>
	public static Rect BaseWindowRect = new Rect(0f, 0f, 800f, 480f);
	
	private static ScreenId CurrentScreenId = ScreenId.invalid;
	private static bool NotificationsEnabled;
	private static bool isGameFocused;
	/// <summary>
	/// Feed text kept while the player is asked to log in to Facebook. OnBragDialogClosed clears it
	/// when the answer is not Ok_Green.
	/// </summary>
	private string PendingFeedMessage = string.Empty;
	private Texture2D BackgroundTexture;
	internal ConfigStore Preferences;
	public static bool m_isInitEvents = false;
	
	public static string rezultfromplugin = string.Empty;
	private Dictionary<string, object> questArgs = new Dictionary<string, object>();
	internal static bool isDataReady = false;
	internal static Dictionary<string, float> floatValues = new Dictionary<string, float>();
	internal static string CurrentMusicName = string.Empty;
	internal static GameObject tooltipObject = null;
	private static float lastUpdateTime = 0f;
	private static bool isPopupShown = false;
	internal static bool isBuildingMode = false;
	internal static bool AllowDrawWhenSuspended = false;
	internal static int selectedIndex = 0;
	/// <summary>
	/// Backing delegates for the listener methods below. Each is static, so subscribers stay
	/// attached across scenes until they are removed.
	/// </summary>
	private static EventHandler loginCompleted;
	private static EventHandler FriendsLoadedHandler;
	private static MusicVolumeChanged MusicVolumeChanged;
	private static FxEnabledChanged FxEnabledChanged;
	private static BackHandler BackHandler;
	private static EventHandler ScreenChanged;
	
	/// <summary>
	/// Synchronized on a static method locks on the World type. Concurrent add/remove calls
	/// therefore cannot lose a subscriber between reading the delegate and writing it back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddGameSavedListener(EventHandler value)
	{
		// Despite the method name, this combines into loginCompleted. Delegate.Combine appends, so
		// adding the same handler twice makes it run twice.
		World.loginCompleted = (EventHandler)Delegate.Combine(World.loginCompleted, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveGameSavedListener(EventHandler value)
	{
		// Delegate.Remove drops only the last matching occurrence. Removing a handler that was
		// never added leaves the delegate unchanged.
		World.loginCompleted = (EventHandler)Delegate.Remove(World.loginCompleted, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddFriendsLoadedListener(EventHandler value)
	{
		World.FriendsLoadedHandler = (EventHandler)Delegate.Combine(World.FriendsLoadedHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveFriendsLoadedListener(EventHandler value)
	{
		World.FriendsLoadedHandler = (EventHandler)Delegate.Remove(World.FriendsLoadedHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddMusicVolumeChangedListener(MusicVolumeChanged value)
	{
		World.MusicVolumeChanged = (MusicVolumeChanged)Delegate.Combine(World.MusicVolumeChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveMusicVolumeChangedListener(MusicVolumeChanged value)
	{
		World.MusicVolumeChanged = (MusicVolumeChanged)Delegate.Remove(World.MusicVolumeChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddFxEnabledChangedListener(FxEnabledChanged value)
	{
		World.FxEnabledChanged = (FxEnabledChanged)Delegate.Combine(World.FxEnabledChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveFxEnabledChangedListener(FxEnabledChanged value)
	{
		World.FxEnabledChanged = (FxEnabledChanged)Delegate.Remove(World.FxEnabledChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddBackListener(BackHandler value)
	{
		World.BackHandler = (BackHandler)Delegate.Combine(World.BackHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveBackListener(BackHandler value)
	{
		World.BackHandler = (BackHandler)Delegate.Remove(World.BackHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void AddScreenChangedListener(EventHandler value)
	{
		World.ScreenChanged = (EventHandler)Delegate.Combine(World.ScreenChanged, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static void RemoveScreenChangedListener(EventHandler value)
	{
		World.ScreenChanged = (EventHandler)Delegate.Remove(World.ScreenChanged, value);
	}

	internal static int currentLevelValue()
	{
		return World.currentLevel;
	}

	/// <summary>
	/// Notifies EventController.ShowLevel only when the value actually changes, so repeated calls
	/// with the same level are free.
	/// </summary>
	internal static void SetCurrentLevel(int value)
	{
		if (World.currentLevel != value)
		{
			World.currentLevel = value;
			World.Instance.EventController.ShowLevel(World.currentLevel);
		}
	}

	/// <summary>
	/// Returns ScaleAxis.none when either the instance or its ScreenScaler is missing, so it is
	/// usable before the scene is set up.
	/// </summary>
	internal static ScaleAxis GetScaleMode()
	{
		if (World.Instance == null)
		{
			return ScaleAxis.none;
		}
		if (World.Instance.ScreenScaler == null)
		{
			return ScaleAxis.none;
		}
		return World.Instance.ScreenScaler.scaleMode;
	}

	internal static float GetLayoutScale()
	{
		// Falls back to a neutral factor of 1 under the same conditions as GetScaleMode.
		if (World.Instance == null || World.Instance.ScreenScaler == null)
		{
			return 1f;
		}
		return World.Instance.ScreenScaler.scaleCoefficient;
	}
    
	internal string GetCurrentScreenName()
	{
		return this.currentScreenName;
	}

	internal void SetCurrentScreenName(string value)
	{
		this.currentScreenName = value;
	}

	internal bool HasDiscountUpdate()
	{
		// Compares against string.Empty only, so a null mailAddress also yields true.
		return this.Player.mailAddress != string.Empty;
	}

	/// <summary>
	/// Finds a public method by name on the current screen's runtime type and calls it with two
	/// arguments: go, then null. The target must take exactly two parameters, or Invoke throws.
	/// Overloads with that name make GetMethod throw an ambiguity error. If there is no screen or
	/// no such method, the call does nothing.
	/// </summary>
	internal void InvokeScreenMethod(GameObject go, string func_name)
	{
		ScreenBase screenBase = World.GetCurrentScreen();
		if (screenBase != null)
		{
			MethodInfo method = screenBase.GetType().GetMethod(func_name);
			if (method != null)
			{
				method.Invoke(screenBase, new object[]
				{
					go,
					null
				});
			}
		}
	}

	/// <summary>
	/// Hashes the UTF-8 bytes of the string and renders the 16 digest bytes as 32 lowercase hex
	/// characters. Each byte becomes two digits via the x2 format.
	/// </summary>
	internal static string ComputeMd5Text(string data)
	{
		MD5 mD = MD5.Create();
		byte[] bytes = Encoding.UTF8.GetBytes(data);
		byte[] array = mD.ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			stringBuilder.Append(array[i].ToString("x2"));
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// FileMode.Open throws when the file does not exist. The content is decoded as text by
	/// StreamReader and then re-encoded as UTF-8 before hashing. The digest therefore covers the
	/// decoded text, so a byte-order mark removed during decoding is not part of it.
	/// </summary>
	internal static string ComputeMd5File(string full_file_name)
	{
		MD5 mD = MD5.Create();
		using (FileStream fileStream = new FileStream(full_file_name, FileMode.Open))
		{
			StreamReader reader = new StreamReader(fileStream);
			string s = reader.ReadToEnd();
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			byte[] array = mD.ComputeHash(bytes);
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i].ToString("x2"));
			}
			return stringBuilder.ToString();
		}
	}

	/// <summary>
	/// Lazy accessor. Unity's null comparison is also true for a destroyed texture, which causes a
	/// new one to be built.
	/// </summary>
	internal static Texture2D GetEmptyTexture()
	{
		if (World.emptyTexture == null)
		{
			return World.CreateEmptyTexture();
		}
		return World.emptyTexture;
	}

	/// <summary>
	/// Builds a 1x1 RGBA32 texture whose only pixel is fully transparent. Apply uploads the pixel
	/// to the GPU, and the result is cached in emptyTexture.
	/// </summary>
	private static Texture2D CreateEmptyTexture()
	{
		World.emptyTexture = null;
		World.emptyTexture = new Texture2D(1, 1, TextureFormat.RGBA32, false);
		World.emptyTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, 0f));
		World.emptyTexture.Apply();
		World.emptyTexture.name = "EmptyTexture";
		return World.emptyTexture;
	}

	/// <summary>
	/// Cached after the first call. The material is cloned from the hue1 resource when that loads,
	/// otherwise it is built from the Diffuse shader.
	/// </summary>
	internal static Material GetDefaultMaterial()
	{
		if (World.defaultMaterial == null)
		{
			Material material = (Material)ResourceCache.Load("hue1");
			if (material == null)
			{
				World.defaultMaterial = ResourceCache.CreateShaderMaterial(Shader.Find("Diffuse"));
			}
			else
			{
				World.defaultMaterial = ResourceCache.CloneMaterial(material);
			}
		}
		return World.defaultMaterial;
	}

	internal static bool IsValidEmail(string email)
	{
		Regex regex = new Regex("^([a-z0-9\\.\\-]+)@([a-z0-9\\-]+)((\\.([a-z]){2,4})+)$", RegexOptions.IgnoreCase);
		return regex.IsMatch(email);
	}

	private static DialogWindowData BuildUpdateDialogData()
	{
		// Each localized string falls back to built-in English text when the lookup yields null or
		// empty.
		string text = Locale.GetText(ClientTextId.DLG_NEW_VERSION_AVAILABLE);
		if (text == string.Empty || text == null)
		{
			text = "There is a new version of the game available. Please download and install the new version. It's free.";
		}
		string text2 = Locale.GetText(ClientTextId.LBL_NEW_VERSION_AVAILABLE);
		if (text2 == string.Empty || text2 == null)
		{
			text2 = "New version available";
		}
		DialogWindowData data = new DialogWindowData();
		data.caption = text2;
		data.name = "Loading";
		data.btn_list = new ArrayList();
		data.btn_list.Add(DialogButton.Download);
		// Lays out a 30/70 horizontal split with an icon on the left and the message on the right.
		// The message is inserted unescaped inside the t tag's text attribute.
		data.content = "<h>\r\n                       <v width=30%;>\r\n                          <f>\r\n                          <i  width=17.6%; height=53.6%; scale=StretchToFill; src=ib_notice;>\r\n                          <f>\r\n                          </v>\r\n                          <v width=70%;>\r\n                             <f>\r\n                             <t text=" + text + ";>\r\n                             <f>\r\n                          </v>\r\n                    </h>";
		data.top = 5f;
		data.left = 4f;
		data.WindowX = 0f;
		data.WindowY = 0f;
		data.width = 70f;
		data.heigth = 50f;
		data.style = WindowStyle.DecorFrame;
		data.isModal = true;
		return data;
	}

	internal static void OpenUpdateDialog(string url)
	{
		// Blocks other input while the modal update dialog is shown. Nothing in this method turns
		// it back on.
		World.Instance.isInputEnabled = false;
		DialogOptions traits = new DialogOptions();
		traits.Template = World.BuildUpdateDialogData();
		traits.Caption = traits.Template.caption;
		traits.ButtonList = new ArrayList();
		traits.ButtonList.Add(DialogButton.Download);
		traits.ShowButton = true;
		// Routes the Download button to OnUpdateDownloadClicked, which reads externalUrl. The URL
		// assigned below is therefore what gets opened when the button is clicked.
		traits.Host = new DialogCallback(World.OnUpdateDownloadClicked);
		DialogController controller = new DialogController(traits);
		controller.GetDialog().WindowEx.TitleText = traits.Template.caption;
		controller.GetDialog().WindowEx.ShowTitle = true;
		ScreenBase.OpenDialog(controller);
		World.externalUrl = url;
	}

	/// <summary>
	/// Opens the stored URL and quits the application. GUIUtility.ExitGUI throws Unity's
	/// ExitGUIException to abort the current GUI pass, so the return statement is reached only if
	/// that call returns.
	/// </summary>
	internal static bool OnUpdateDownloadClicked(object sender, DialogButton btn)
	{
		Application.OpenURL(World.externalUrl);
		Application.Quit();
		GUIUtility.ExitGUI();
		return true;
	}

	internal static bool IsSpecialLevel()
	{
		// Shifts the step down by one, so TutorialStep 1 to 4 (num 0 to 3), -1 (num -2), 13, 22,
		// 23 and 27 return true. For example, TutorialStep 5 gives num 4 and returns false.
		int num = World.Instance.Player.TutorialStep - 1;
		if ((num > -1 && num < 4) || num == -2 || num == 12 || num == 21 || num == 22 || num == 26)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only the first state for a given SecondaryElement is stored. Later ones with the same key
	/// are dropped without notice.
	/// </summary>
	internal void AddPendingEvent(ScreenState dt)
	{
		if (!this.PendingEvents.ContainsKey(dt.SecondaryElement))
		{
			this.PendingEvents.Add(dt.SecondaryElement, dt);
		}
	}

	public static string GetNameWithoutTarget(string name)
	{
		// String.Replace removes every occurrence of the platform name plus underscore, not just a
		// leading one. With a platform name P, the name P_icon becomes icon.
		return name.Replace(World.GetPlatformName() + "_", string.Empty);
	}

	public static bool IsTempUser()
	{
		// With no instance or no player loaded, the user is treated as temporary.
		if (World.Instance != null && World.Instance.Player != null)
		{
			return World.Instance.Player.isTemp;
		}
		return true;
	}

	internal void StartNamedCoroutine(string name, object ob)
	{
		// Starting a coroutine by name lets it be stopped later with StopCoroutine using the same
		// name. Unity resolves the method on this behaviour at call time.
		base.StartCoroutine(name, ob);
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitWhileUserInTutor(object obj)
	{
		World.WaitWhileUserInTutorState state = new World.WaitWhileUserInTutorState();
		state.Context = obj;
		state.Pending = obj;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitClipLoad(object obj)
	{
		World.WaitClipLoadState state = new World.WaitClipLoadState();
		state.Context = obj;
		state.Pending = obj;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator CheckAllResources(object obj)
	{
		World.CheckAllResourcesState state = new World.CheckAllResourcesState();
		state.Context = obj;
		state.Pending = obj;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator UpdateBuilding(object val)
	{
		World.UpdateBuildingState state = new World.UpdateBuildingState();
		state.Context = val;
		state.Pending = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator FindElement(object val)
	{
		World.FindElementState state = new World.FindElementState();
		state.Context = val;
		state.Pending = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator InitItems(object val)
	{
		World.InitItemsIterator state = new World.InitItemsIterator();
		state.Context = val;
		state.Pending = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator CreateSkin(object val)
	{
		World.CreateSkinState state = new World.CreateSkinState();
		state.Context = val;
		state.Pending = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitForTime(object val)
	{
		World.WaitForTimeState state = new World.WaitForTimeState();
		state.Context = val;
		state.Pending = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator CheckBalance(object val)
	{
		World.BalancePacketIterator iterator = new World.BalancePacketIterator();
		return iterator;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator UnloadCache(object val)
	{
		World.CachedObjectEnumerator state = new World.CachedObjectEnumerator();
		state.SavedArg = val;
		state.SavedCurrent = val;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator MoneyProc()
	{
		World.CounterAnimator animator = new World.CounterAnimator();
		animator.Owner = this;
		return animator;
	}

	/// <summary>
	/// Takes object so it can be called with an untyped argument. Any value that is not a LabelSlot
	/// throws InvalidCastException.
	/// </summary>
	internal void EnqueueLabelSlot(object val)
	{
		LabelSlot item = (LabelSlot)val;
		this.eventQueue.Enqueue(item);
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitIntroLoaded(object b)
	{
		World.WaitIntroLoadedState state = new World.WaitIntroLoadedState();
		state.Context = b;
		state.Pending = b;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator OnWaitTutorialObjectLoaded(object b)
	{
		World.ObjectFindWaiter state = new World.ObjectFindWaiter();
		state.RequestArg = b;
		state.SavedCurrent = b;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator OnSceneStarted(object b)
	{
		World.OnSceneStartedState state = new World.OnSceneStartedState();
		state.RequestArg = b;
		state.SavedCurrent = b;
		return state;
	}

	[System.Diagnostics.DebuggerHidden]
	private IEnumerator WaitHotBtnTutor(object ob)
	{
		World.WaitHotBtnTutorState state = new World.WaitHotBtnTutorState();
		state.Context = ob;
		state.Pending = ob;
		return state;
	}

	/// <summary>
	/// Shows a balloon for one of five HUD element names. Every other name, and any element without
	/// a Tag, returns without a balloon. The Tag must be a DesignRect, and each call replaces
	/// World.Instance.Toast.
	/// </summary>
	internal static void UpdateLabelElement(object sender, ElementEventArgs dt)
	{
		ElementBase elementBase = (ElementBase)sender;
		if (elementBase.Tag == null)
		{
			return;
		}
		Rect screenRect = ((DesignRect)elementBase.Tag).ScreenRect;
		// Moves the anchor to the element's bottom edge, so the balloon appears just below it.
		screenRect.y = screenRect.y + screenRect.height;
		string message = "0";
		string text = "0";
		string text2 = "0";
		bool flag = false;
		string elementName = elementBase.ElementName;
		switch (elementName)
		{
		case "Label_Money":
			message = World.Instance.Player.GetGold().ToString("N1");
			// N1 rounds to one decimal and groups thousands, and the cut at the decimal separator
			// keeps only the whole part. For example, 12345.67 becomes 12,345 under a culture that
			// uses a dot as separator, and 99.96 becomes 100 because rounding happens first.
			message = message.Substring(0, message.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal));
			break;
		case "Label_Shrooms":
			{
				flag = true;
				int current = World.Instance.Player.GetMoney3();
				// When the mushrooms are fewer than GetMoney3, current is capped at the mushroom
				// count and remaining becomes 0. For example, 5 mushrooms and 8 from GetMoney3
				// give remaining -3, so current becomes 5 and remaining 0.
				int remaining = World.Instance.Player.GetMushrooms() - current;
				if (remaining < 0)
				{
					current += remaining;
					remaining = 0;
				}
				string format = string.Empty;
				// Only values above 1000 get digit grouping. 1500 becomes 1,500 (1,500.0 with the
				// decimal part cut), while 1000 stays 1000.
				if (remaining > 1000)
				{
					format = "N1";
				}
				text = remaining.ToString(format);
				if (remaining > 1000)
				{
					text = text.Substring(0, text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal));
				}
				format = string.Empty;
				if (current > 1000)
				{
					format = "N1";
				}
				text2 = current.ToString(format);
				if (current > 1000)
				{
					text2 = text2.Substring(0, text2.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal));
				}
				break;
			}
		case "ProgressBar_Life":
			message = World.Instance.Player.GetHealth().ToString() + "/" + World.Instance.Player.GetMaxHealth();
			break;
		case "ProgressBar_Exp":
			message = World.Instance.Player.GetExperience().ToString() + "/" + World.Instance.Player.GetMaxExperience();
			break;
		case "ProgressBar_Energy":
			message = World.Instance.Player.GetEnergy().ToString() + "/" + World.Instance.Player.maxEnergy;
			break;
		default:
			return;
		}
		// The shrooms label uses the two-value balloon, and every other label uses the single-text
		// one.
		if (flag)
		{
			World.Instance.Toast = new SkillBalloon(text, text2, 10f, screenRect, null);
			return;
		}
		World.Instance.Toast = new SkillBalloon(message, 10f, screenRect, null);
	}

	/// <summary>
	/// Maps each listed screen to one of the village or mansion camera anchors, recording the array
	/// index used. Village indices run from 0 to 2 and mansion indices from 0 to 1. Any screen not
	/// listed gets the ScreenPositionData as constructed, with neither field set here.
	/// </summary>
	internal static ScreenPositionData GetScreenPosition(ScreenId sc)
	{
		ScreenPositionData position = new ScreenPositionData();
		switch (sc)
		{
		case ScreenId.arena:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.cage:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.cave:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.forge:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.golden_mine:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.guard:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.guild:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[2];
			position.LocationIndex = 2;
			break;
		case ScreenId.hero:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.inf_board:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.landscape:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.mansion:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.market:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[2];
			position.LocationIndex = 2;
			break;
		case ScreenId.merchant:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[2];
			position.LocationIndex = 2;
			break;
		case ScreenId.road:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.shrooms:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.shroomsmine:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.stable:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.tavern:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.tower:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.treasury:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[0];
			position.LocationIndex = 0;
			break;
		case ScreenId.village:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[2];
			position.LocationIndex = 2;
			break;
		case ScreenId.Wall:
			position.CameraPosition = World.Instance.CameraScene.m_MansionPos[1];
			position.LocationIndex = 1;
			break;
		case ScreenId.battlefield_quest:
			position.CameraPosition = World.Instance.CameraScene.m_VillagePos[1];
			position.LocationIndex = 1;
			break;
		}
		return position;
	}

	/// <summary>
	/// The ten boost codes b_001 to b_010 map to fixed names, and an icon request adds an i_
	/// prefix. Any other name is rebuilt from its first character and a zero-padded number, with an
	/// _i suffix for icons.
	/// </summary>
	internal static string GetItemTextureName(string name, bool icon)
	{
		string result = string.Empty;
		bool flag = false;
		switch (name)
		{
		case "b_008":
			result = "boost_dexterity_potion";
			flag = true;
			break;
		case "b_005":
			result = "boost_fortunate_berries";
			flag = true;
			break;
		case "b_010":
			result = "boost_fortunate_mixture";
			flag = true;
			break;
		case "b_003":
			result = "boost_frog_legs";
			flag = true;
			break;
		case "b_002":
			result = "boost_guarding_herbs";
			flag = true;
			break;
		case "b_007":
			result = "boost_guarding_mixture";
			flag = true;
			break;
		case "b_006":
			result = "boost_potion_of_power";
			flag = true;
			break;
		case "b_001":
			result = "boost_root_of_power";
			flag = true;
			break;
		case "b_009":
			result = "boost_vitality_mixture";
			flag = true;
			break;
		case "b_004":
			result = "boost_vitality_snail";
			flag = true;
			break;
		}
		if (flag)
		{
			if (icon)
			{
				result = "i_" + result;
			}
			return result;
		}
		// When the third character is not a digit, every occurrence of that character in the name
		// is replaced with 0. For example, k_x5 becomes k_05.
		if (name.Length > 2 && !Char.IsDigit(name[2]))
		{
			name = name.Replace(name[2], '0');
		}
		// Takes the first character, an underscore, and everything from index 2 padded to three
		// digits. k_05 gives k_005, h_7 gives h_007, and a two-character name like ab gives a_000.
		// A name shorter than two characters makes Substring throw.
		string text2 = name[0] + "_" + name.Substring(2).PadLeft(3, '0');
		if (icon)
		{
			text2 += "_i";
		}
		return text2;
	}

	/// <summary>
	/// Same result as GetItemTextureName for the same arguments.
	/// </summary>
	internal static string GetItemImageName(string name, bool icon)
	{
		return World.GetItemTextureName(name, icon);
	}

	/// <summary>
	/// Besides storing the flag, starts or stops the instance's PollTimer, so World.Instance and
	/// its timer must exist.
	/// </summary>
	internal static void SetTimeScaled(bool value)
	{
		World.isTimeScaled = value;
		if (World.isTimeScaled)
		{
			World.Instance.PollTimer.Enabled = true;
			World.Instance.PollTimer.Start();
		}
		else
		{
			World.Instance.PollTimer.Enabled = false;
			World.Instance.PollTimer.Stop();
		}
	}

	internal static bool IsTimeScaled()
	{
		return World.isTimeScaled;
	}

	public static Vector2 ScaleCoeff
	{
		// Falls back to Vector2.one, meaning no scaling, until the instance and its ScreenScaler
		// exist.
		get
		{
			if (World.Instance != null && World.Instance.ScreenScaler != null)
			{
				return World.Instance.ScreenScaler.WindowScale;
			}
			return Vector2.one;
		}
	}

	internal void StartResourceLoad(Bundle data)
	{
		// Clears IsReloading before the load coroutine starts. The coroutine is started by name,
		// so it can be stopped with StopCoroutine using that name.
		data.IsReloading = false;
		base.StartCoroutine("ResourceLoadCoroutineEx", data);
	}

	internal static string GetRaceName(CharacterRace race)
	{
		// Any race outside the four listed yields a fixed non-localized text instead of throwing.
		switch (race)
		{
		case CharacterRace.elf:
			return Locale.GetText(ClientTextId.LBL_ELF);
		case CharacterRace.human:
			return Locale.GetText(ClientTextId.LBL_HUMAN);
		case CharacterRace.orc:
			return Locale.GetText(ClientTextId.LBL_ORC);
		case CharacterRace.zombie:
			return Locale.GetText(ClientTextId.LBL_ZOMBIE);
		default:
			return "invalid race";
		}
	}

	internal static string GetGenderName(Gender gn)
	{
		switch (gn)
		{
		case Gender.female:
			return Locale.GetText(ClientTextId.LBL_FEMALE);
		case Gender.male:
			return Locale.GetText(ClientTextId.LBL_MALE);
		default:
			return string.Empty;
		}
	}

	internal static void Brag(string _bragText)
	{
		// Only an empty access token counts as logged out. In that case the text is kept and
		// dialog 1 is shown, and the post is decided in OnBragDialogClosed. Otherwise the feed
		// request is sent at once.
		if (World.m_Facebook.GetAccessToken() == string.Empty)
		{
			World.Instance.PendingFeedMessage = _bragText;
			ScreenBase.OpenDialogWindow(1, new DialogCallback(World.Instance.OnBragDialogClosed));
			if (World.UseDebugLog)
			{
				Debug.LogWarning("Not Logging FACEBOOK");
			}
		}
		else
		{
			if (World.UseDebugLog)
			{
				Debug.LogWarning("BRAG = " + _bragText);
			}
			World.m_Facebook.StartRequestFeed(_bragText);
		}
	}

	private bool OnBragDialogClosed(object sender, DialogButton btn)
	{
		// Ok_Green starts a Facebook login, with OnFacebookCompleted as the completion callback.
		// Any other button discards the pending feed text.
		if (btn == DialogButton.Ok_Green)
		{
			World.m_Facebook.Login(new ElementBase.ClickEventDelegate(OnFacebookCompleted));
		}
		else
		{
			this.PendingFeedMessage = string.Empty;
		}
		return true;
	}
}
