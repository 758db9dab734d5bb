/*
 * Settings window built from an HTML template whose slots hold live controls. The constructor
 * makes two ten-step volume sliders and a tooltips toggle, binds them to element ids 0 to 2, fills
 * the music, sfx and language values from Params, and opens the window modally. Slider moves write
 * the volume through World and re-render the percentages. The language and delete buttons arrive
 * in OnButton by their parametr string. Choosing a language saves it, tells the server when the
 * language is supported and reopens a fresh window; deletion asks first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// The settings window (its texts: Settings, Music, Sfx, Tooltips, Delete): the music and effects volume and the
// tooltips, which World's setters keep in PlayerPrefs; the language (LanguageSelectDialog, then player/set_locale/);
// the deletion of the account (player/delete/).
internal class SettingsDialog
{
	/// <summary>
	/// Used both to find an open window and to register this one, so Open never stacks a second
	/// window.
	/// </summary>
	private const int WindowId = 816;
	/// <summary>
	/// This order sets the index LanguageSelectDialog gets and hands back to OnLanguage.
	/// </summary>
	private static readonly SystemLanguage[] Flags = { SystemLanguage.English, SystemLanguage.Russian, SystemLanguage.Chinese,
		SystemLanguage.French, SystemLanguage.German, SystemLanguage.Spanish };

	private DialogController dlg;
	private HorizontalSliderFixed music;
	private HorizontalSliderFixed sfx;
	private ToggleButton tooltips;

	// The HUD's settings button.
	internal static void Open(object sender, ElementEventArgs e)
	{
		if (ScreenBase.GetDialogWnd(WindowId) == null)
		{
			new SettingsDialog();
		}
	}

	private SettingsDialog()
	{
		music = Slider(World.GetMusicVolume());
		sfx = Slider(World.GetFxVolume());
		tooltips = new ToggleButton();
		tooltips.Value = World.TooltipsEnabled;
		tooltips.Text = Locale.GetText(ClientTextId.LBL_TOOLTIPS);
		tooltips.ClickEvent = new ElementBase.ClickEventDelegate(OnTooltips);
		DialogWindowData data = new DialogWindowData();
		data.id = WindowId;
		data.isModal = true;
		data.btn_list = new ArrayList { DialogButton.Ok };
		data.caption = Locale.GetText(ClientTextId.LBL_WND_SETTINGS);
		// The eid values match the HtmlElements keys below; each parametr becomes the sender
		// string OnButton compares.
		data.content = "<v><h height=20%;><t text=[loc:813] &music;><e eid=0; width=50%; height=12%;></h>"
			+ "<h height=20%;><t text=[loc:814] &sfx;><e eid=1; width=50%; height=12%;></h><h height=20%;><e eid=2; width=50%; height=12%;></h>"
			+ "<h height=20%;><b width=45%; height=12%; parametr=language; text=&language;><f><b width=45%; height=12%; parametr=delete; text=[loc:1265];></h></v>";
		data.width = 70f;
		data.heigth = 70f;
		data.style = WindowStyle.DecorFrame;
		DialogOptions traits = new DialogOptions();
		traits.WindowId = WindowId;
		traits.Template = data;
		traits.UseHtmlParams = true;
		traits.HtmlParams = Params();
		traits.UseHtmlElements = true;
		traits.HtmlElements = new Dictionary<int, ElementClickInfo>();
		traits.HtmlElements.Add(0, new ElementClickInfo { element = music });
		traits.HtmlElements.Add(1, new ElementClickInfo { element = sfx });
		traits.HtmlElements.Add(2, new ElementClickInfo { element = tooltips });
		traits.ClickHandler = new ElementBase.ClickEventDelegate(OnButton);
		dlg = new DialogController(traits);
		ScreenBase.OpenDialog(dlg);
	}

	// Ten steps of ten percent.
	private HorizontalSliderFixed Slider(float volume)
	{
		HorizontalSliderFixed slider = new HorizontalSliderFixed();
		slider.MaxValue = 10;
		// The volume is a percentage: 73 becomes step 7.
		slider.Value = Mathf.RoundToInt(volume / 10f);
		slider.ClickEvent = new ElementBase.ClickEventDelegate(OnVolume);
		// The slider rides along in the callback, so each loaded picture lands on its own slider.
		slider.Texture = (Texture2D)ResourceCache.Load("scroll_guard_2", new ResourceCallback(new LoadCallback(OnTrackLoaded), slider));
		slider.TextureThumb = (Texture2D)ResourceCache.Load("scroll_guard_1", new ResourceCallback(new LoadCallback(OnThumbLoaded), slider));
		return slider;
	}

	// The guard's slider pictures.
	private static void OnTrackLoaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		((HorizontalSliderFixed)wd.m_Params).Texture = (Texture2D)assigned;
	}

	private static void OnThumbLoaded(UnityEngine.Object assigned, ResourceCallback wd)
	{
		((HorizontalSliderFixed)wd.m_Params).TextureThumb = (Texture2D)assigned;
	}

	private Dictionary<string, object> Params()
	{
		Dictionary<string, object> table = new Dictionary<string, object>();
		table.Add("music", World.GetMusicVolume() + "%");
		table.Add("sfx", World.GetFxVolume() + "%");
		// A locale not among the flags gives IndexOf -1, which Max turns into 0, English.
		table.Add("language", Flags[Math.Max(0, Array.IndexOf(Flags, (SystemLanguage)Locale.m_Locale))].ToString());
		return table;
	}

	private void Refresh()
	{
		// Re-renders the template so the percent labels follow the sliders.
		dlg.SetHtmlContent(dlg.Traits.Template.content, Params());
	}

	private void OnVolume(object sender, ElementEventArgs e)
	{
		if (sender == music)
		{
			// Turns the step back into a percentage: step 7 stores 70.
			World.SetMusicVolume(music.Value * 10);
		}
		else
		{
			World.SetFxVolume(sfx.Value * 10);
		}
		Refresh();
	}

	private void OnTooltips(object sender, ElementEventArgs e)
	{
		// The toggle's new value goes straight to World's setter.
		World.SetTooltipsEnabled(tooltips.Value);
	}

	private void OnButton(object sender, EventArgs e)
	{
		if ((string)sender == "language")
		{
			// This window closes first; OnLanguage builds a new one.
			dlg.Destroy();
			new LanguageSelectDialog(Array.IndexOf(Flags, (SystemLanguage)Locale.m_Locale), new ElementBase.ClickEventDelegate(OnLanguage));
		}
		else if ((string)sender == "delete")
		{
			World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_Confirm), Locale.GetText(ClientTextId.BTN_DELETE_USER) + " " + World.Instance.Player.GetName() + "?",
				new ArrayList { DialogButton.Yes, DialogButton.No }, new DialogCallback(OnDeleteAnswer), SoundKind.ui_negative);
		}
	}

	// The flag chosen (sender: its index): the texts of that language from now on, on this device and on the server.
	private void OnLanguage(object sender, ElementEventArgs e)
	{
		// sender is the chosen index into Flags, and that language's enum value becomes the locale
		// number.
		Locale.m_Locale = (int)Flags[(int)sender];
		PlayerPrefs.SetInt("Locale", Locale.m_Locale);
		PlayerPrefs.Save();
		// Texts reload at once; the server gets the language code only when the supported table
		// lists it.
		Locale.InitLocale();
		Dictionary<int, string> supported = Locale.GetSupportedLocale();
		if (supported.ContainsKey(Locale.m_Locale))
		{
			ServerHandler.SendPacket(new SetLocalePacket(supported[Locale.m_Locale]));
		}
		// A new window, so its captions come out in the chosen language.
		new SettingsDialog();
	}

	private bool OnDeleteAnswer(object sender, DialogButton btn)
	{
		if (btn == DialogButton.Yes)
		{
			// Nothing changes on this device until the server answers; OnDeleted does the rest.
			ServerHandler.SendPacketWithHandler(new DeleteAccountPacket(), new EventHandler(OnDeleted));
		}
		return true;
	}

	// The account is gone (the server answers "exit"): this device forgets its session and sign-in, and the game quits;
	// its next start is at the login form.
	private void OnDeleted(object sender, EventArgs e)
	{
		PlayerPrefs.DeleteKey("hs");
		PlayerPrefs.DeleteKey("mail");
		PlayerPrefs.DeleteKey("password");
		PlayerPrefs.Save();
		Application.Quit();
	}
}
