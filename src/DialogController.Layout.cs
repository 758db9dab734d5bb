using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

// The half of DialogController that builds the window: canvas, caption, one button per DialogButton, closing.
internal partial class DialogController
{
	/// <summary>
	/// The buttons AddButtons made. setButtons removes these and no others.
	/// </summary>
	private List<ButtonColored> buttons = new List<ButtonColored>();

	private void CreateDialog(bool modal, bool showButton)
	{
		if (showButton)
		{
			m_dialog = new ColoredButtonCanvas();
		}
		else
		{
			m_dialog = new ErrorDialog();
		}
		m_dialog.Rect = World.BaseWindowRect;
		m_dialog.Modal = modal;
	}

	private void SetCaption(string caption)
	{
		if (caption == null)
		{
			caption = string.Empty;
		}
		m_dialog.WindowEx.TitleText = caption;
		// A null or empty caption hides the title.
		m_dialog.WindowEx.ShowTitle = caption != string.Empty;
	}

	// Lays the buttons out side by side, centred where the template button stands.
	private void AddButtons(ArrayList list)
	{
		ButtonColored template = m_dialog.GetButton() as ButtonColored;
		if (template == null)
		{
			return;
		}
		m_dialog.RemoveElement(template);
		// The copy kept in OpenDialog, which ResizeWindow may have moved, gives the position and
		// size of the row.
		Rect rc = dialogButton != null ? dialogButton.Rect : template.Rect;
		float gap = rc.width * 0.1f;
		// For example, 3 buttons 20 wide: gap 2, total 64, so the row starts (window width − 64)/2
		// in from the window's left edge.
		float total = list.Count * rc.width + (list.Count - 1) * gap;
		float x = m_dialog.WindowEx.Rect.x + (m_dialog.WindowEx.Rect.width - total) / 2f;
		foreach (object item in list)
		{
			DialogButton kind = (DialogButton)item;
			ButtonColored button = new ButtonColored(template);
			button.ElementName = kind.ToString();
			button.Text = GetButtonText(kind);
			button.Rect = new Rect(x, rc.y, rc.width, rc.height);
			button.Tag = kind;
			button.HandleClick = true;
			SetButtonStyle(button, kind, DialogButtonManager.GetButtonStyle(kind));
			button.ClickEvent = new ElementBase.ClickEventDelegate(OnButtonClick);
			m_dialog.AddElement(button);
			buttons.Add(button);
			x += rc.width + gap;
		}
	}

	// Replaces the dialog's buttons.
	internal void setButtons(ArrayList list)
	{
		foreach (ButtonColored button in buttons)
		{
			m_dialog.RemoveElement(button);
		}
		buttons.Clear();
		// The traits keep the current set of buttons.
		Traits.ButtonList = list;
		AddButtons(list);
	}

	internal static string GetButtonText(DialogButton kind)
	{
		ClientTextId id;
		// For example, Ok looks up BTN_OK. The match is case-sensitive, and with no such id the
		// button shows the enum name.
		if (Enum.TryParse<ClientTextId>("BTN_" + kind.ToString().ToUpper(), out id))
		{
			return Locale.GetText(id);
		}
		return kind.ToString();
	}

	// The host callback says whether the dialog closes and does the button's job itself (ErrorHandlerAction's
	// host hands it to HandleButtonClick, World.OnBuildingChoice goes to the arena/cave/dealer); without a host
	// the button's own job (go to a screen...) follows.
	private void OnButtonClick(object sender, EventArgs e)
	{
		DialogButton kind = (DialogButton)((ElementBase)sender).Tag;
		bool close = true;
		// Read before Destroy, so the choice below does not depend on what closing does.
		bool hosted = Traits.Host != null;
		if (hosted)
		{
			close = Traits.Host(Traits.Tag, kind);
		}
		if (close && m_dialog != null)
		{
			Destroy();
		}
		// A closed dialog is not handed on (GoToScreen would close it again), but Brag reads its traits (BragText).
		if (!hosted)
		{
			// Brag needs pl for its text even after the dialog has closed.
			HandleButtonClick(kind, m_dialog != null || kind == DialogButton.Brag ? this : null);
		}
	}

	// Closing by the Back key: the host hears it as Back.
	internal void RaiseCloseEvent()
	{
		DialogCallback host = Traits.Host;
		// The host is cleared before it is called, so it hears Back only once and a second call
		// does nothing.
		Traits.Host = null;
		if (host != null)
		{
			host(Traits.Tag, DialogButton.Back);
		}
	}
}

// The names DialogController uses for a window's closing effect and its start time.
internal static class WindowEffectAccessors
{
	extension(Window window)
	{
		internal ScreenEffectCurves EffectsOut
		{
			get { return window.effectsOut; }
		}

		internal float EffectsOutStartTime
		{
			get { return window.effectsOutStartTime; }
			set { window.effectsOutStartTime = value; }
		}
	}
}
