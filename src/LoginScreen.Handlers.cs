using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using IxtaFen;
using UnityEngine;

internal partial class LoginScreen
{
	/// <summary>
	/// The same id goes on the template and the dialog, so EnterGame can remove it.
	/// </summary>
	private const int LoadingWindowId = 10;

	private bool initReceived;

	private bool gameStarted;

	private Bundle bundle;

	/// <summary>A device holding the session of an earlier run loads with it (false); else, or when the player asked
	/// (from the account settings) to sign in, the register/login form is shown instead of loading.</summary>
	private bool TryAutoLogin()
	{
		InitLocale();
		// A saved "hs" session tag skips the form unless initState is active.
		if ((initState == null || !initState.IsActive) && PlayerPrefs.GetString("hs", string.Empty) != string.Empty)
		{
			return false;
		}
		showRegistration = true;
		registerCanvas = new RegisterOrLoginCanvas();
		registerCanvas.Rect = World.BaseWindowRect;
		// The saved mail is prefilled; the flag is true only when no mail was ever saved.
		InitRegisterCanvas(PlayerPrefs.GetString("mail", string.Empty), !PlayerPrefs.HasKey("mail"));
		return true;
	}

	/// <summary>The splash with the loading window and its progress bar, then the game's start (InitGame).</summary>
	private void StartLoading()
	{
		showRegistration = false;
		loadingCanvas = new Loading();
		loadingCanvas.Rect = World.BaseWindowRect;
		progressBar = new ProgressBarColored();
		progressBar.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		progressBar.MaxValue = 100f;
		progressBar.Value = 0f;
		progressBar.Text = Locale.GetText(ClientTextId.LBL_BUNDLES_INIT);
		DialogOptions traits = new DialogOptions();
		traits.WindowId = LoadingWindowId;
		traits.Template = CreateLoadingWindow(true);
		traits.Template.id = LoadingWindowId;
		traits.ShowButton = false;
		traits.UseHtmlElements = true;
		traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
		ElementClickInfo bar = new ElementClickInfo();
		bar.element = progressBar;
		traits.HtmlElements.Add(0, bar);
		ScreenBase.OpenDialog(new DialogController(traits));
		InitGame(initState);
	}

	/// <summary>The bundles the server holds: noted in the cache (list_bundles.txt), then the session starts.</summary>
	private void OnBundleVersionReceived(object sender, EventArgs e)
	{
		ArrayList list = sender as ArrayList;
		if (list != null && list.Count > 0)
		{
			List<string> lines = new List<string>();
			foreach (object entry in list)
			{
				lines.Add(entry.ToString());
			}
			// Replaces the cached list with the server's; an empty or missing list leaves the
			// cache as it was.
			File.WriteAllLines(ResourcesProc.GetCachedDirectory() + "/" + ResourcesProc.GetBundleListFileName(), lines.ToArray());
			ResourcesProc.LoadBundleList();
		}
		// Progress steps are 10 after the bundle list and 30 after "init".
		progressBar.Value = 10f;
		ServerHandler.SendPacketWithHandler(new InitLinkPacket(PlayerPrefs.GetString("hs", string.Empty)), OnInitLink);
	}

	/// <summary>Called with the screen to start at ("init") and with the resource links ("link").</summary>
	private void OnInitLink(object sender, EventArgs e)
	{
		if (sender is ScreenId)
		{
			nextScreen = (ScreenId)sender;
			initReceived = true;
			// The server's tag becomes the saved session for the next start.
			PlayerPrefs.SetString("hs", ServerHandler.serverTag);
			PlayerPrefs.Save();
			progressBar.Value = 30f;
			// Loading waits 0.1 s so the "link" part of the same answer is read first.
			World.Instance.StartNamedCoroutine("WaitForTime", new ResourceCallback(OnInitSettled, 0.1f));
			return;
		}
		if (e is ScreenLaunchEventArgs)
		{
			launchArgs = (ScreenLaunchEventArgs)e;
			ProgressBarRecord cache = new ProgressBarRecord();
			cache.ProgressBar = progressBar;
			World.Instance.StartNamedCoroutine("CheckAllResources", new ResourceCallback(null, cache));
			// A sender equal to the cache's caption clears the links, so LoadPacks goes straight
			// to OnPacksLoaded. Any other string is saved as the last-update mark.
			if (sender is string && (string)sender == cache.Caption)
			{
				launchArgs.m_links.Clear();
			}
			else if (sender is string)
			{
				File.WriteAllText(ResourcesProc.GetCachedDirectory() + "/" + ResourcesProc.GetLastUpdateFileName(), (string)sender);
			}
		}
	}

	/// <summary>Once "init" is in: the links' packs are fetched and unpacked (World.StartResourceLoad), the bundles
	/// in the cache read (ResourcesProc, which ends the start's skin), then the game goes to its first screen.</summary>
	private void LoadPacks()
	{
		gameStarted = true;
		bundle = new Bundle();
		bundle.ProgressBar = progressBar;
		bundle.LoadedHandler = OnPacksLoaded;
		// No links means nothing to fetch, so loading goes on at once.
		if (launchArgs == null || launchArgs.m_links == null || launchArgs.m_links.Count == 0)
		{
			OnPacksLoaded(bundle, null);
			return;
		}
		bundle.BaseUrl = launchArgs.m_BaseUrl;
		// m_Size counts megabytes, e.g. 3 gives 3,145,728 bytes.
		bundle.TotalBytes = launchArgs.m_Size * 1048576;
		foreach (object link in launchArgs.m_links)
		{
			bundle.ArchiveNames.Add((string)link);
		}
		World.Instance.StartResourceLoad(bundle);
	}

	/// <summary>The packs are in the cache: the loads that found nothing there are let go and the start's skin is built
	/// afresh from it, so its pictures from the packs (the Help button's) reach their styles.</summary>
	private void OnPacksLoaded(object sender, EventArgs e)
	{
		World.listenersByName.Clear();
		StyleSkinManager.ResetDefaultSkin();
		// Re-pointed so the bundle's next completion runs EnterGame.
		bundle.LoadedHandler = OnBundlesLoaded;
		resourcesProc = new GameObject("ResourcesProc").AddComponent<ResourcesProc>();
		resourcesProc.InitBundles(bundle);
	}

	private void OnBundlesLoaded(object sender, EventArgs e)
	{
		EnterGame();
	}

	/// <summary>The session starts at the screen "init" named (state and items, the screen stack, the merchant's goods,
	/// then World.OnLoginCompleted: tutorial prompt, news and events shown from then on).</summary>
	private void EnterGame()
	{
		ScreenBase.RemoveDialog(LoadingWindowId);
		World.Instance.ScreenBattlefieldResult(nextScreen);
	}

	/// <summary>A moment after "init": the answer's "link" has been read by then.</summary>
	private void OnInitSettled(UnityEngine.Object assign, ResourceCallback wd)
	{
		// gameStarted is set first thing in LoadPacks, so packs load only once.
		if (initReceived && !gameStarted)
		{
			LoadPacks();
		}
	}

	private string GetPasswordPlaceholder()
	{
		return "********";
	}

	/// <summary>The mark beside the mail: shown once a mail of the right form is written.</summary>
	private void RefreshMailState(string mail)
	{
		// A blank mail hides the mark.
		bool valid = mail.Trim() != string.Empty && World.IsValidEmail(mail);
		registerCanvas.HTMLContent_3.IsVisible = valid;
		registerCanvas.DrawTexture_1.IsVisible = valid;
	}

	private void OnMailChanged(object sender, EventArgs e)
	{
		RefreshMailState(registerCanvas.TextField_1.Value);
	}

	private void OnPasswordFocus(object sender, EventArgs e)
	{
		TextField field = registerCanvas.TextField;
		// Focusing the placeholder clears it and masks input. Focusing an empty field shows the
		// placeholder again in plain text.
		if (field.Value == GetPasswordPlaceholder())
		{
			field.Value = string.Empty;
			field.IsPasswordField = true;
		}
		else if (field.Value == string.Empty)
		{
			field.IsPasswordField = false;
			field.Value = GetPasswordPlaceholder();
		}
	}

	private void OnWindowButtonClick(object sender, ElementEventArgs e)
	{
		// Tab 0 is sign-in and tab 1 is register, as ShowLoginMode and ShowRegisterMode set them.
		if (registerCanvas.WindowEx.GetValue() == 0)
		{
			ShowLoginMode(false);
		}
		else
		{
			ShowRegisterMode(false);
		}
	}

	/// <summary>Signing in: mail, password and the forgotten-password button (first: the tab is chosen too; a tab's click chose it).</summary>
	private void ShowLoginMode(bool first)
	{
		if (first)
		{
			registerCanvas.WindowEx.SetValue(0);
		}
		registerCanvas.ButtonColored.IsVisible = false;
		registerCanvas.ButtonColored_1.IsVisible = true;
		registerCanvas.ButtonColored_2.IsVisible = true;
		registerCanvas.HTMLContent.HtmlText = FormatMessage(Locale.GetText(ClientTextId.LBL_AUTHORIZATION_MSG1), "#ffffffff");
	}

	/// <summary>Registering: mail and a new password.</summary>
	private void ShowRegisterMode(bool first)
	{
		if (first)
		{
			registerCanvas.WindowEx.SetValue(1);
		}
		registerCanvas.ButtonColored.IsVisible = true;
		registerCanvas.ButtonColored_1.IsVisible = false;
		registerCanvas.ButtonColored_2.IsVisible = false;
		registerCanvas.HTMLContent.HtmlText = FormatMessage(Locale.GetText(ClientTextId.LBL_AUTHORIZATION_MSG1), "#ffffffff");
	}

	private bool IsFormValid()
	{
		string mail = registerCanvas.TextField_1.Value.Trim();
		string pass = registerCanvas.TextField.Value;
		// The placeholder counts as no password.
		return mail != string.Empty && World.IsValidEmail(mail) && pass.Trim() != string.Empty && pass != GetPasswordPlaceholder() && World.IsAlphaNumericPassword(pass);
	}

	/// <summary>Register: the mail and password are sent; the account then loads as at start.</summary>
	private void OnFirstButtonClick(object sender, ElementEventArgs e)
	{
		if (IsFormValid())
		{
			Register(registerCanvas.TextField.Value, null);
		}
	}

	/// <summary>Sign in with the mail and password written.</summary>
	private void OnSecondButtonClick(object sender, ElementEventArgs e)
	{
		if (IsFormValid())
		{
			Register(registerCanvas.TextField.Value, null);
		}
	}

	/// <summary>Forgotten password: the server mails a new one to the address written.</summary>
	private void OnThirdButtonClick(object sender, ElementEventArgs e)
	{
		string mail = registerCanvas.TextField_1.Value.Trim();
		if (mail == string.Empty || !World.IsValidEmail(mail))
		{
			// An empty or malformed mail shows the error in red and sends nothing.
			registerCanvas.HTMLContent_1.HtmlText = FormatMessage(Locale.GetText(1206), "#ff0000ff");
			return;
		}
		// Saved before sending, so OnPasswordReset can show the address.
		PlayerPrefs.SetString("mail", mail);
		PlayerPrefs.Save();
		ServerHandler.SendPacketWithHandler(new ResetPasswordPacket(mail), OnPasswordReset);
	}

	private void OnPasswordReset(object sender, EventArgs e)
	{
		// Only a true bool counts as sent; any other sender shows the error.
		bool sent = sender is bool && (bool)sender;
		World.ShowDialog("ib_notice", Locale.GetText(sent ? ClientTextId.BTN_FORGOT : ClientTextId.LBL_ERROR), (sent ? "[c:#00ff00ff]" : "[c:#ff0000ff]") + PlayerPrefs.GetString("mail", string.Empty), sent ? SoundKind.ui_message : SoundKind.ui_negative);
	}

	/// <summary>Signs in with the saved mail and the given password (also when a new password came by mail).</summary>
	internal void Register(string pass, EventHandler done)
	{
		// Without the form, the saved mail is used.
		string mail = registerCanvas != null ? registerCanvas.TextField_1.Value.Trim() : PlayerPrefs.GetString("mail", string.Empty);
		PlayerPrefs.SetString("mail", mail);
		// Any stored password is removed; only the mail stays in PlayerPrefs.
		PlayerPrefs.DeleteKey("password");
		PlayerPrefs.Save();
		// An unsupported locale sends an empty code.
		string locale = Locale.GetSupportedLocale().ContainsKey(Locale.m_Locale) ? Locale.GetSupportedLocale()[Locale.m_Locale] : string.Empty;
		// A caller's handler replaces OnSignedIn.
		ServerHandler.SendPacketWithHandler(new RegisterPacket(mail, pass, ServerHandler.GetDeviceUniqueId(), locale), done ?? new EventHandler(OnSignedIn));
	}

	/// <summary>The account is the player's now: load the game with it.</summary>
	private void OnSignedIn(object sender, EventArgs e)
	{
		if (registerCanvas != null)
		{
			registerCanvas.Delete();
			registerCanvas = null;
		}
		// Cleared before StartLoading, so InitGame receives null.
		initState = null;
		StartLoading();
	}
}
