internal partial class LoginScreen : ScreenBase
{
	/// <summary>
	/// Seconds between validation passes; Update uses the same 2-second value written inline.
	/// </summary>
	private const float ValidationInterval = 2f;
	internal static string DefaultText = string.Empty;
	/// <summary>
	/// Screen to go to after loading, set to the village at construction.
	/// </summary>
	private ScreenId nextScreen;
	private ResourcesProc resourcesProc;
	private static ScreenLaunchEventArgs launchArgs;
	private bool showRegistration;
	private Loading loadingCanvas;
	private RegisterOrLoginCanvas registerCanvas;
	/// <summary>
	/// Time gathered since the last validation pass of the registration form.
	/// </summary>
	private float validationTimer;
	private IxtaFen.ProgressBarColored progressBar;
	private ErrorDialog errorDialog;
	private IxtaFen.HTMLContent statusText;
	private int retryCount;
	private LanguageSelectDialog languageDialog;
	private string[] apiUrls;
	private SimpleState initState;
	
	internal LoginScreen()
	{
		nextScreen = ScreenId.village;
		apiUrls = new string[]{"http://en.game.example/api/","http://game.example/api/"};
	}
	
	protected override bool IsContainsBackBtn()
	{
		return false;
	}
	
	protected override bool IsContainsHelpBtn()
	{
		return false;
	}
	
	internal override void Draw()
	{
		// Either the registration form or the loading view is drawn, never both, and base.Draw
		// runs after either.
		if (!showRegistration)
		{
			if (!object.ReferenceEquals(loadingCanvas,null))
			{
				loadingCanvas.Draw();
			}
			if (!object.ReferenceEquals(errorDialog,null))
			{
				errorDialog.Draw();
			}
			if (!object.ReferenceEquals(statusText,null))
			{
				statusText.Draw();
			}
		}
		else if (!object.ReferenceEquals(registerCanvas,null))
		{
			registerCanvas.Draw();
		}
		base.Draw();
	}
	
	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.init;
		}
	}
	
	internal override void Show(bool bShow)
	{
	}
	
	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}
	
	/// <summary>
	/// A saved locale in PlayerPrefs wins. Otherwise the system language's enum value is used if
	/// Locale supports it, else id 10, and the choice is saved for later launches.
	/// Locale.InitLocale runs in both cases.
	/// </summary>
	private void InitLocale()
	{
		if (UnityEngine.PlayerPrefs.HasKey("Locale"))
		{
			Locale.m_Locale = UnityEngine.PlayerPrefs.GetInt("Locale");
		}
		else
		{
			UnityEngine.SystemLanguage language = UnityEngine.Application.systemLanguage;
			System.Collections.Generic.Dictionary<int,string> supported = Locale.GetSupportedLocale();
			if (supported.ContainsKey((int)language))
			{
				if (World.UseDebugLog)
				{
					UnityEngine.Debug.LogWarning("SET LOCALE IN INIT " + language + " !!!!!!!!!!!!!!!!!!!!!!!!");
				}
				Locale.m_Locale = (int)language;
			}
			else
			{
				Locale.m_Locale = 10;
			}
			UnityEngine.PlayerPrefs.SetInt("Locale",Locale.m_Locale);
			UnityEngine.PlayerPrefs.Save();
		}
		Locale.InitLocale();
	}
	
	/// <summary>
	/// CheckNewPass runs first; if auto-login succeeds, loading is never started.
	/// </summary>
	internal override void Init(object state)
	{
		this.initState = (SimpleState)state;
		World.Instance.CheckNewPass();
		if (TryAutoLogin())
		{
			return;
		}
		StartLoading();
	}
	
	/// <summary>
	/// Builds the loading window layout: a splash image chosen by system language when load is
	/// true, otherwise a random localized tip.
	/// </summary>
	private DialogWindowData CreateLoadingWindow(bool load)
	{
		DialogWindowData window = new DialogWindowData();
		window.name = "Loading";
		window.btn_list = null;
		window.caption = string.Empty;
		string body = string.Empty;
		if (load)
		{
			string splash = (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian) ? "splashtxt_ru" : "splashtxt_en";
			body = "<i  width=94.7%; height=45.2%; scale=ScaleToFit; src=" + splash + ";>";
		}
		else
		{
			// The count covers ids from 20000 to 21000, and the integer Random.Range excludes its
			// maximum. A tip index of 7 becomes [loc:20007].
			int count = Locale.GetCountInRange(20000,21000);
			int index = UnityEngine.Random.Range(0,count);
			body = "<f><t text=[loc:2" + index.ToString().PadLeft(4,'0') + "]><f>";
		}
		window.content = "<v>\r\n                <f>\r\n                <h>" + body + "</h>\r\n                <f>\r\n                <h>\r\n                <f>  \r\n                <e eid=0; width=93.44%; height=40%;>\r\n                <f>\r\n                </h>\r\n                <f><f><f>\r\n                </v>";
		window.top = 2.7f;
		window.left = 4.87f;
		window.WindowX = 12.5f;
		window.WindowY = 75.2f;
		window.width = 76.74f;
		window.heigth = 20f;
		// The 400x240 screen type gets a wider, taller window further to the left.
		if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
		{
			window.WindowY = 72.2f;
			window.top = 2.7f;
			window.left = 3.87f;
			window.WindowX = 2.5f;
			window.width = 95f;
			window.heigth = 27f;
		}
		window.style = WindowStyle.SingleFrame;
		window.isModal = false;
		return window;
	}
	
	/// <summary>
	/// Asks the server for the bundle version; work continues in OnBundleVersionReceived when the
	/// reply arrives.
	/// </summary>
	private void InitGame(SimpleState st)
	{
		if (World.UseDebugLog)
		{
			UnityEngine.Debug.Log("Init Game ...");
		}
		bool isActive = false;
		if (st != null)
		{
			isActive = st.IsActive;
		}
		BundleVersionPacket packet = new BundleVersionPacket();
		ServerHandler.SendPacketWithHandler(packet,new System.EventHandler(OnBundleVersionReceived));
	}
	
	/// <summary>
	/// While the registration form exists, every 2 seconds it revalidates mail and password and
	/// writes an error line under each, or an empty block when valid. The timer only advances on
	/// frames without a pass.
	/// </summary>
	internal override void Update()
	{
		if (!object.ReferenceEquals(registerCanvas,null))
		{
			if (validationTimer > 2f)
			{
				validationTimer = 0f;
				RefreshMailState(registerCanvas.TextField_1.Value);
				string message = string.Empty;
				if (registerCanvas.TextField_1.Value.Trim() == string.Empty)
				{
					message = FormatMessage(Locale.GetText(1204),"#ff0000ff");
					if (message != registerCanvas.HTMLContent_1.HtmlText)
					{
						registerCanvas.HTMLContent_1.HtmlText = message;
					}
				}
				else if (!World.IsValidEmail(registerCanvas.TextField_1.Value))
				{
					message = FormatMessage(Locale.GetText(1206),"#ff0000ff");
					if (message != registerCanvas.HTMLContent_1.HtmlText)
					{
						registerCanvas.HTMLContent_1.HtmlText = message;
					}
				}
				else
				{
					registerCanvas.HTMLContent_1.HtmlText = "<h></h>";
				}
				// The placeholder text counts as empty, so an untouched password field shows the
				// missing-password message.
				if (registerCanvas.TextField.Value.Trim() == string.Empty || registerCanvas.TextField.Value == GetPasswordPlaceholder())
				{
					message = FormatMessage(Locale.GetText(1205),"#ff0000ff");
					if (message != registerCanvas.HTMLContent_2.HtmlText)
					{
						registerCanvas.HTMLContent_2.HtmlText = message;
					}
				}
				else if (registerCanvas.TextField.Value != GetPasswordPlaceholder())
				{
					if (!World.IsAlphaNumericPassword(registerCanvas.TextField.Value))
					{
						message = FormatMessage(Locale.GetText(1266),"#ff0000ff");
						if (message != registerCanvas.HTMLContent_2.HtmlText)
						{
							registerCanvas.HTMLContent_2.HtmlText = message;
						}
					}
					else
					{
						registerCanvas.HTMLContent_2.HtmlText = "<h></h>";
					}
				}
			}
			else
			{
				validationTimer += UnityEngine.Time.deltaTime;
			}
		}
		base.Update();
	}
	
	/// <summary>
	/// Wires the buttons and field events, caps mail at 60 and password at 16 characters, fills in
	/// the password placeholder and switches to register or login mode. An empty mail hides
	/// HTMLContent_3 and DrawTexture_1.
	/// </summary>
	private void InitRegisterCanvas(string mail,bool reg)
	{
		if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
		{
			registerCanvas.WindowEx.ButtonSize = 12f;
		}
		registerCanvas.WindowEx.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnWindowButtonClick);
		registerCanvas.ButtonColored.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnFirstButtonClick);
		registerCanvas.ButtonColored_1.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnSecondButtonClick);
		registerCanvas.ButtonColored_2.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(OnThirdButtonClick);
		registerCanvas.TextField_1.Value = mail;
		if (mail.Trim() == string.Empty)
		{
			registerCanvas.HTMLContent_3.IsVisible = false;
			registerCanvas.DrawTexture_1.IsVisible = false;
		}
		registerCanvas.TextField_1.AddValueChanged(new System.EventHandler(OnMailChanged));
		registerCanvas.TextField_1.MaxLength = 60;
		registerCanvas.TextField.MaxLength = 16;
		registerCanvas.TextField.Value = GetPasswordPlaceholder();
		registerCanvas.TextField.AddFocusChanged(new System.EventHandler(OnPasswordFocus));
		UnityEngine.GUIContent[] buttonContents = new UnityEngine.GUIContent[]{new UnityEngine.GUIContent(Locale.GetText(1455)),new UnityEngine.GUIContent(Locale.GetText(1456))};
		registerCanvas.WindowEx.ButtonContents = buttonContents;
		if (reg)
		{
			ShowRegisterMode(true);
		}
		else
		{
			ShowLoginMode(true);
		}
		RefreshMailState(mail);
	}
	
	/// <summary>
	/// Wraps msg in a single text tag with the given color, such as "#ff0000ff" for validation
	/// errors.
	/// </summary>
	private string FormatMessage(string msg,string color)
	{
		string html = "<h><t color=" + color + ";text=" + msg + ";></h>";
		return html;
	}
	
	/// <summary>
	/// Hides the event panel and menu while the login screen is active.
	/// </summary>
	internal override void ShowHUD()
	{
		World.Instance.EventController.SetPanelVisible(false);
		World.Instance.EventController.SetMenuVisible(false);
	}
	
	/// <summary>
	/// Returns the loading canvas even while the registration form is shown.
	/// </summary>
	public override IxtaFen.Canvas GetScreenCanvas()
	{
		return loadingCanvas;
	}
}
