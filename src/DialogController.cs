/*
 * Builds and runs one HTML-content dialog from a DialogOptions set. The constructor calls
 * OpenDialog, which takes layout data from the options' template or from WindowsManager by window
 * id, creates the window, sizes it, and fills in caption, buttons, parameters and content. Draw
 * and the close path both work on the shared m_dialog, and Destroy disposes it, nulls it and
 * raises the close callback with the window id. HandleButtonClick is a static dispatcher that
 * turns a pressed DialogButton into a screen change, a packet or another dialog; when it changes
 * screens through GoToScreen, it closes the given controller first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

internal partial class DialogController : DialogPolicy
{
	/// <summary>
	/// Options the dialog was opened with; OpenDialog may fill in ButtonList from the template, and
	/// closing clears Host.
	/// </summary>
	internal DialogOptions Traits;
	/// <summary>
	/// Pixel distance from the default button's top to the window bottom. It is measured before
	/// resizing so the button keeps that distance afterwards.
	/// </summary>
	private float buttonOffset;
	
	
	/// <summary>
	/// Copy built from m_dialog's default button, set only when ShowButton is true, so ResizeWindow
	/// reads it only under that flag.
	/// </summary>
	private ButtonColored dialogButton;
	
	internal DialogController (DialogOptions traits)
	{
		OpenDialog (traits);
	}

	internal override bool IsReplace()
	{
		return Traits.IsReplace;
	}

	/// <summary>
	/// Static, so it can run with a null controller. pl is destroyed only through GoToScreen, so
	/// cases that break or return without it leave the dialog open.
	/// </summary>
	internal static void HandleButtonClick (DialogButton btn, DialogController pl)
	{
		if (World.UseDebugLog)
		{
			Debug.Log ("CLICK   == ProcessBtnClick ");
		}
		switch (btn)
		{
		case DialogButton.Exit:
		{
			// ExitGUI follows Quit and aborts the rest of the current GUI pass.
			Application.Quit();
			GUIUtility.ExitGUI();
			break;
		}
		case DialogButton.Download:
		{
			break;
		}
		case DialogButton.Back:
		{
			break;
		}
		case DialogButton.Cancel:
		{
			break;
		}
		case DialogButton.Later:
		{
			break;
		}
		case DialogButton.No:
		{
			break;
		}
		case DialogButton.Ok:
		{
			break;
		}
		case DialogButton.Skip:
		{
			break;
		}
		case DialogButton.Yes:
		{
			break;
		}
		case DialogButton.Add_shrooms:
		{
			break;
		}
		case DialogButton.Arena:
		{
			GoToScreen (ScreenId.arena, pl);
			return;
		}
		case DialogButton.Bartender:
		{
			GoToScreen (ScreenId.bartender, pl);
			return;
		}
		case DialogButton.Brag:
		{
			// pl must not be null here, because the brag text comes from its options.
			World.Brag (pl.Traits.BragText);
		}
			break;
		case DialogButton.Cave:
			// Below level 7 another dialog opens and this one stays open; for example, level 6
			// never reaches GoToScreen.
			if (World.Instance.Player.GetLevel () < 7)
			{
				ScreenBase.OpenDialogWindow (132);
				return;
			}
			GoToScreen (ScreenId.cave, pl);
			break;
		case DialogButton.Dealer:
			GoToScreen (ScreenId.shrooms, pl);
			break;
		case DialogButton.Guard:
			GoToScreen (ScreenId.guard, pl);
			break;
		case DialogButton.Tower:
			GoToScreen (ScreenId.tower, pl);
			break;
		case DialogButton.Merchant:
			GoToScreen (ScreenId.merchant, pl);
			break;
		case DialogButton.INFBOARD:
			// The tab is reset to the first in both branches; if the board is already showing, it
			// is only flagged to refresh instead of being reloaded.
			NewsBoardScreen._curTab = 0;
			if (World.GetCurrentScreenId () == ScreenId.inf_board)
			{
				NewsBoardScreen._refreshEvents = true;
				return;
			}
			GoToScreen (ScreenId.inf_board, pl);
			break;
		case DialogButton.More_Help:
			break;
		case DialogButton.ReNew:
		{
			GuardResumePrice price = PriceTable.GetPrice (PriceType.guard_resume_price) as GuardResumePrice;
			// The request is sent only when the mushroom count is strictly larger than cost_[1];
			// an equal count opens dialog 94 instead.
			if (World.GetCurrentScreen ().GetCharacter ().GetMushrooms () > price.cost_[1])
			{
				// The hour count defaults to 8 unless the guard screen is current, in which case
				// its own counter supplies it.
				int num = 8;
				if (World.GetCurrentScreenId () == ScreenId.guard)
				{
					num = (World.GetCurrentScreen () as HourCounter).GetCurrentHoursCount ();
				}
				Packet packet = new GuardResumePacket (num);
				ServerHandler.SendPacketWithHandler (packet, null);
			}
			else
			{
				ScreenBase.OpenDialogWindow (94);
			}
			break;
		}
		case DialogButton.Dig_more:
			// If the cave is already current it is reloaded; otherwise the current screen is cast
			// to MineController and sent to the mine.
			if (World.GetCurrentScreenId () == ScreenId.cave)
			{
				GoToScreen (ScreenId.cave, pl);
				return;
			}
			(World.GetCurrentScreen () as MineController).GoToMine ();
			break;
		}
	}

	/// <summary>
	/// Destroys the dialog first, so its close callback runs before the screen change. From the
	/// quest screen a null state is passed; elsewhere a fresh ScreenState2 is passed.
	/// </summary>
	private static void GoToScreen (ScreenId id, DialogController pl)
	{
		if (pl != null)
		{
			pl.Destroy ();
		}
		ScreenState2 state = null;
		if (World.GetCurrentScreen ().ScreenID != ScreenId.quest)
		{
			state = new ScreenState2 ();
		}
		World.ChangeScreen (id, state);
	}

	/// <summary>
	/// Removes the named lock for this window id, then closes only if the dialog is modal. With
	/// out-effects it starts them and defers Destroy to OnEndWindowEffects; otherwise it destroys
	/// at once. Modal is cleared first, so a second call does no more than remove the lock.
	/// </summary>
	public void CloseLikeButtonBack ()
	{
		ElementBase.NamedLocks.Remove (Traits.WindowId.ToString ());
		if (m_dialog != null && m_dialog.Modal)
		{
			m_dialog.Modal = false;
			Traits.Host = null;
			if (m_dialog.Window.EffectsOut != null)
			{
				m_dialog.Window._drawEffectsOut = true;
				m_dialog.Window._drawEffectsIn = false;
				m_dialog.Window.EffectsOutStartTime = Time.time;
				m_dialog.Window.OnEndWindowEffects = this.OnEndWindowEffects;
			}
			else
			{
				Destroy ();
			}
		}
	}

	private void OnEndWindowEffects (object sender, ElementEventArgs eventData)
	{
		if (World.UseDebugLog)
		{
			Debug.LogWarning ("OnEndWindowEffects");
		}
		Destroy ();
	}

	/// <summary>
	/// Copies colours and alignment onto the button. With a non-null icon name, the label height
	/// fills the button below its top border, and a name with anything besides spaces also shifts
	/// the label down by 10. A null button or style leaves the button unchanged.
	/// </summary>
	public static void SetButtonStyle (ButtonColored but, DialogButton bs, ButtonStyleData st)
	{
		if (but != null && st != null)
		{
			but.TextColor = st.TextColor;
			but.Color = st.ButtonColor;
			but.Alignment = st.TextAnchor;
			but.m_IconName = st.m_IconName;
			if (st.m_IconName != null)
			{
				string text = st.m_IconName.Replace (" ", string.Empty);
				but.LabelStyle.fixedHeight = but.ScreenRect.height - but.BorderTop;
				if (text != string.Empty)
				{
					but.LabelStyle.contentOffset = new Vector2 (0f, 10f);
				}
			}
		}
	}

	 
	/// <summary>
	/// Sizes are percentages of World.BaseWindowRect. Example with an 800x600 base, x=60 and y=40:
	/// the window rect becomes (20,30,60,40) and its screen rect (160,180,480,240). If the template
	/// gives both WindowX and WindowY non-zero, they replace the centred position.
	/// </summary>
	private void ResizeWindow (float x, float y, DialogWindowData prop)
	{
		float num = 0f;
		if (Traits.ShowButton)
		{
			num = dialogButton.Rect.y;
		}
		// Must be taken before the window rect changes; for example, yMax 80 and button y 70 on a
		// 600-high base give 60 pixels.
		buttonOffset = (m_dialog.WindowEx.Rect.yMax - num) * (World.BaseWindowRect.height / 100f);
		float num2 = World.BaseWindowRect.width / 100f;
		float num3 = World.BaseWindowRect.height / 100f;
		m_dialog.Window.ScreenRect = World.BaseWindowRect;
		Rect rect = m_dialog.WindowEx.Rect;
		rect.width = x;
		rect.height = y;
		rect.x = 50f - x / 2f;
		rect.y = 50f - y / 2f;
		if (prop.WindowX != 0f && prop.WindowY != 0f)
		{
			rect.x = prop.WindowX;
			rect.y = prop.WindowY;
		}
		m_dialog.WindowEx.Rect = rect;
		Rect rect2 = m_dialog.WindowEx.ScreenRect;
		rect2.x = rect.x * num2;
		rect2.y = rect.y * num3;
		rect2.width = rect.width * num2;
		rect2.height = rect.height * num3;
		m_dialog.WindowEx.ScreenRect = rect2;
		Rect rect3 = m_dialog.HTMLContent.Rect;
		// The HTML content is inset by left and top on each side.
		rect3.x = rect.x + prop.left;
		rect3.y = rect.y + prop.top;
		rect3.width = rect.width - prop.left * 2f;
		rect3.height = rect.height - prop.top * 2f;
		m_dialog.HTMLContent.Rect = rect3;
		m_dialog.HTMLContent.CalculateScreenRectFromParent (rect3);
		if (Traits.ShowButton)
		{
			rect = dialogButton.Rect;
			// Converts the saved pixel offset back to percent. With the window now at y 30, height
			// 40 and offset 60, the button lands at 70 - 10 = 60.
			rect.y = m_dialog.WindowEx.Rect.y + m_dialog.WindowEx.Rect.height - buttonOffset / num3;
			dialogButton.Rect = rect;
		}
	}

	internal override int GetWindowID()
	{
		// Returns 0 before a dialog exists or after Destroy.
		if (m_dialog == null || m_dialog.Window == null)
		{
			return 0;
		}
		return m_dialog.Window.WindowID;
	}

	internal override int GetWndID()
	{
		return Traits.WindowId;
	}

	internal ErrorDialog GetDialog ()
	{
		return m_dialog;
	}

	/// <summary>
	/// Options override template values field by field. A Template object replaces the lookup by
	/// window id, MinSize replaces the template size, and a non-empty Caption or non-null
	/// HtmlOverride replaces the template's. ButtonList is taken from the template only when none
	/// was given.
	/// </summary>
	internal void OpenDialog (DialogOptions _traits)
	{
		Traits = _traits;
		DialogWindowData data = null;
		if (_traits.Template != null)
		{
			data = Traits.Template;
		}
		else
		{
			data = WindowsManager.GetWindowHTMLContentFromBinary (Traits.WindowId);
		}
		// Returning here leaves m_dialog unset, so Draw does nothing and GetWindowID returns 0.
		if (data == null)
		{
			if (World.UseDebugLog)
			{
				Debug.LogWarning ("RETURN");
			}
			return;
		}
		this.CreateDialog (data.isModal, Traits.ShowButton);
		if (Traits.ShowButton)
		{
			// Must follow CreateDialog, which supplies the default button.
			dialogButton = new ButtonColored (m_dialog.GetButton () as ButtonColored);
		}
		// Resizing runs only when the template or MinSize gives a size; otherwise the window keeps
		// its created size.
		if (data.width > 0f || data.heigth > 0f || Traits.MinSize != Vector2.zero)
		{
			float w = 100f;
			float h = 100f;
			if (Traits.MinSize != Vector2.zero)
			{
				w = Traits.MinSize.x;
				h = Traits.MinSize.y;
			}
			else
			{
				w = data.width;
				h = data.heigth;
			}
			ResizeWindow (w, h, data);
		}
		if (_traits.Caption != string.Empty)
		{
			SetCaption(_traits.Caption);
		}
		else
		{
			SetCaption(data.caption);
		}
		if (data.btn_list != null && Traits.ButtonList == null)
		{
			Traits.ButtonList = data.btn_list;
		}
		if (Traits.ButtonList != null && Traits.ButtonList.Count > 0)
		{
			if (Traits.ShowButton)
			{
				AddButtons(Traits.ButtonList);
			}
		}
		else if (Traits.ShowButton)
		{
			// With ShowButton set but no buttons listed, the default button is hidden, disabled
			// and removed.
			m_dialog.GetButton().IsVisible = false;
			m_dialog.GetButton().IsEnabled = false;
			m_dialog.RemoveElement (m_dialog.GetButton ());
		}
		WindowsManager.SetWindowStyle (m_dialog.WindowEx, data.style);
		// Both the flag and a non-null table are needed. Values become strings through ToString,
		// so a null value throws.
		if (Traits.UseHtmlParams && Traits.HtmlParams != null)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string> ();
			foreach (KeyValuePair<string, object> current in Traits.HtmlParams)
			{
				dictionary.Add (current.Key, current.Value.ToString ());
			}
			m_dialog.HTMLContent.ParamTable = dictionary;
		}
		if (Traits.ClickHandler != null)
		{
			m_dialog.HTMLContent.BtnClikEvent = Traits.ClickHandler;
		}
		if (Traits.UseHtmlElements)
		{
			m_dialog.HTMLContent.HTMLElements = Traits.HtmlElements;
		}
		if (Traits.HtmlOverride == null)
		{
			m_dialog.HTMLContent.HtmlText = data.content;
		}
		else
		{
			m_dialog.HTMLContent.HtmlText = Traits.HtmlOverride;
		}
		if (data.fxsound.Trim () != string.Empty)
		{
			World.PlayFx (data.fxsound);
		}
		m_dialog.Window.SetEffects (_traits.OpenEffects, _traits.CloseEffects);
	}

	/// <summary>
	/// A null table leaves the current parameter table in place and replaces only the text.
	/// </summary>
	internal void SetHtmlContent (string _htmlText, Dictionary<string, object> _table)
	{
		if (_table != null)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string> ();
			foreach (KeyValuePair<string, object> current in _table)
			{
				dictionary.Add (current.Key, current.Value.ToString ());
			}
			m_dialog.HTMLContent.ParamTable = dictionary;
		}
		m_dialog.HTMLContent.HtmlText = _htmlText;
	}

	/// <summary>
	/// Shifts the window, the HTML content and every ButtonColored element by the same delta, which
	/// keeps their relative layout. Both coordinates zero means no move. Example: a window at x 20
	/// with WindowX 30 moves everything right by 10.
	/// </summary>
	private void MoveWindow (DialogWindowData prop)
	{
		if (prop.WindowX == 0f && prop.WindowY == 0f)
		{
			return;
		}
		Rect rect = m_dialog.WindowEx.Rect;
		float num = prop.WindowX - rect.x;
		float num2 = prop.WindowY - rect.y;
		rect.x += num;
		rect.y += num2;
		m_dialog.WindowEx.Rect = rect;
		rect = m_dialog.HTMLContent.Rect;
		rect.x += num;
		rect.y += num2;
		m_dialog.HTMLContent.Rect = rect;
		ArrayList elementList = m_dialog.GetElementList ();
		foreach (ElementBase current in elementList)
		{
			if (current.ElementType == "ButtonColored")
			{
				rect = current.Rect;
				rect.x += num;
				rect.y += num2;
				current.Rect = rect;
			}
		}
	}

	internal override void Draw()
	{
		if (m_dialog != null)
		{
			m_dialog.Draw ();
		}
	}

	internal override void Destroy()
	{
		// Clears the GUI hot control so no control stays captured after the window is gone.
		GUIUtility.hotControl = 0;
		m_dialog.Dispose ();
		m_dialog = null;
		if (close != null)
		{
			// The callback receives the window id from the options, not the GUI window id.
			close.Invoke (GetWndID (), null);
		}
	}

	internal override bool IsModal()
	{
		// Requires a live dialog, since Destroy sets m_dialog to null.
		return m_dialog.Modal;
	}
}
