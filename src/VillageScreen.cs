internal partial class VillageScreen : ScreenBase
{
	/// <summary>
	/// GetScreenCanvas and Draw go through this controller, and OnDestroy releases it.
	/// </summary>
	private LocationScrollController scrollController;
	private Scene scene;
	private int locationIndex;
	private ScreenPositionData screenPosition;
	internal static ClickDelegateHolder HeroCallback;
	
	internal VillageScreen()
	{
	}
	
	protected override bool IsContainsHelpBtn()
	{
		return false;
	}
	
	/// <summary>
	/// Steps 0 to 3 restart at 0 and step 22 goes back to 21; every other step also maps to 0.
	/// </summary>
	internal override int GetStartStepTutorial(int step)
	{
		if (step > -1 && step < 4)
		{
			return 0;
		}
		if (step == 22)
		{
			return 21;
		}
		return 0;
	}
	
	protected override bool IsPossibleTutorStep(int step)
	{
		switch (step)
		{
		case 0:
			return true;
		case 1:
			return true;
		case 2:
			return true;
		case 12:
			return true;
		case 21:
			return true;
		case 23:
			return true;
		case 26:
			return true;
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Stops the second effects audio source and clears its clip on leaving the village.
	/// </summary>
	protected override void OnDestroy()
	{
		if (scrollController != null)
		{
			scrollController.OnDestroy();
		}
		World.AudioSourceFx2.Stop();
		World.AudioSourceFx2.clip = null;
	}
	
	protected override bool IsContainsBackBtn()
	{
		return false;
	}
	
	/// <summary>
	/// Without a controller, the missing canvas is reported with a stack trace and null is
	/// returned.
	/// </summary>
	public override IxtaFen.Canvas GetScreenCanvas()
	{
		if (scrollController == null)
		{
			ErrorReportException.SentFormattedMSG("Canvas  GetScreenCanvas() m_screen == null ",UnityEngine.StackTraceUtility.ExtractStackTrace());
			return null;
		}
		return scrollController.GetCanvas();
	}
	
	internal override Scene GetScene()
	{
		return scene;
	}
	
	/// <summary>
	/// Stores the current location and camera position, which Init uses to put the camera back;
	/// null before a scene exists.
	/// </summary>
	internal override object GetState()
	{
		if (scene == null)
		{
			return null;
		}
		ScreenPositionData position = new ScreenPositionData(scene.CurrentLocation,UnityEngine.Camera.main.transform.position);
		return position;
	}
	
	internal override void Draw()
	{
		if (scrollController != null)
		{
			scrollController.Draw();
		}
		base.Draw();
	}
	
	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.village;
		}
	}
	
	internal override void Show(bool bShow)
	{
	}
	
	internal override void Update()
	{
		base.Update();
	}
	
	protected virtual float GetTimeFadeIn()
	{
		return 2.5f;
	}
	
	internal override void ShowHUD()
	{
		World.Instance.EventController.Init();
		World.Instance.EventController.SetPanelVisible(true);
		World.Instance.EventController.SetMenuVisible(true);
	}
	
	internal override void WakeUp()
	{
		InitMusic(m_BgMusicClipName);
	}
	
	/// <summary>
	/// Restores the character from its backup, the camera from saved state, then reuses or loads
	/// the village before setting up the HUD and tutorial.
	/// </summary>
	internal override void Init(object state)
	{
		EnableFinalizeFadeIn = false;
		// The hero callback holder is created once per screen and also published through
		// HeroScreen.SharedData.
		if (!this.m_CallBackWraps.ContainsKey("IntoScreenHero"))
		{
			HeroScreen.SharedData = new ClickDelegateHolder();
			this.m_CallBackWraps.Add("IntoScreenHero",HeroScreen.SharedData);
		}
		if (m_Char.m_BackUpChar != null)
		{
			// The backup is applied and cleared only when body, gender, name or race differ; a
			// matching backup is kept.
			if (m_Char.m_BackUpChar.UserBodyIndex != m_Char.GetBodyIndex() || m_Char.m_BackUpChar.UserGender != m_Char.CurrGender || m_Char.m_BackUpChar.UserName != m_Char.GetUserName() || m_Char.m_BackUpChar.UserRace != m_Char.CurrRace)
			{
				m_Char.SetBodyIndex(m_Char.m_BackUpChar.UserBodyIndex);
				m_Char.CurrGender = m_Char.m_BackUpChar.UserGender;
				m_Char.SetUserName(m_Char.m_BackUpChar.UserName);
				m_Char.CurrRace = m_Char.m_BackUpChar.UserRace;
				m_Char.m_BackUpChar = null;
			}
		}
		if (World.lastLocation == ScreenId.none)
		{
			World.lastLocation = ScreenId.village;
		}
		screenPosition = null;
		if (state is ScreenPositionData)
		{
			screenPosition = (ScreenPositionData)state;
		}
		if (screenPosition != null)
		{
			UnityEngine.Camera.main.transform.position = screenPosition.CameraPosition;
		}
		// When coming back from the mansion with enough memory, the kept root object is destroyed
		// and unused assets unloaded, so the else branch below loads the bundle again.
		if (World.rootObject != null && World.HasEnoughMemory && World.lastLocation == ScreenId.mansion)
		{
			UnityEngine.Object.Destroy(World.rootObject);
			World.rootObject = null;
			UnityEngine.Resources.UnloadUnusedAssets();
		}
		// Set only after the mansion check above, which needs the previous location.
		World.lastLocation = ScreenId.village;
		ResourceCache.SetActiveScreen(ScreenId.village);
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		// Subscribes to the static Scene.m_Inited event on every Init; the reuse path also calls
		// OnSceneInited directly.
		Scene.m_Inited += new System.EventHandler(OnSceneInited);
		// Reuse path reactivates the kept root object and its children and asks it to rebuild hot
		// spots; otherwise the village bundle loads and OnVillageLoaded continues.
		if (World.HasEnoughMemory && World.rootObject != null)
		{
			base.m_ScreenGameObject = World.rootObject;
			base.m_ScreenGameObject.active = true;
			World.rootObject.SetActiveRecursively(true);
			OnSceneInited(null,null);
			CloudHandler.SetEnabled(true);
			base.m_ScreenGameObject.SendMessage("ReinitHotSpots",1,UnityEngine.SendMessageOptions.DontRequireReceiver);
			if (World.UseDebugLog)
			{
				UnityEngine.Debug.LogWarning("############################   INIT VILLAGE");
			}
		}
		else
		{
			ResourceCallback callback = new ResourceCallback(new LoadCallback(OnVillageLoaded),null);
			ResourceCache.Load(PlaceholderType.GetVillageBundle(),callback);
			if (World.UseDebugLog)
			{
				UnityEngine.Debug.LogWarning("############################   Load VILLAGE");
			}
		}
		// A stored tutorial step of 22 overrides any saved camera with village position 2.
		if (m_Char.inTutorial && m_Char.tutorialStep - 1 == 21)
		{
			screenPosition = new ScreenPositionData();
			screenPosition.LocationIndex = 2;
			screenPosition.CameraPosition = World.Instance.CameraScene.m_VillagePos[2];
			UnityEngine.Camera.main.transform.position = World.Instance.CameraScene.m_VillagePos[2];
		}
		ShowHUD();
		InitTutor();
	}
	
	/// <summary>
	/// Setting isGuest first means this runs only once. A stored step of -1 shows the prompt;
	/// otherwise the tutorial starts one step back, so 22 starts step 21.
	/// </summary>
	private void InitTutor()
	{
		if (m_Char.inTutorial && World.IsSpecialLevel() && !m_Char.isGuest)
		{
			m_Char.isGuest = true;
			int step = m_Char.tutorialStep;
			if (step == -1)
			{
				World.ShowTutorialPrompt();
			}
			else
			{
				World.StartTutorialStep(step - 1);
			}
		}
	}
}
