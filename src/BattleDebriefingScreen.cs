/*
 * Shows what an arena fight brought in a work window whose HTML body is the static Reward string,
 * which BattleReportScreen fills before changing to this screen. Init builds the window and its
 * content; Draw and OnDestroy use them only once the window exists.
 */
using IxtaFen;
using UnityEngine;

/// <summary>After an arena battle: what the battle brought, with the way back to the arena.</summary>
internal class BattleDebriefingScreen : ScreenBase
{
	/// <summary>The reward of the last battle, as HTML text (set when the battle report ends).</summary>
	internal static string Reward = string.Empty;

	private WorkWindow window;

	private HTMLContent content;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.battle_debriefing;
		}
	}

	protected override bool IsContainsHelpBtn()
	{
		return false;
	}

	internal override bool IsSendBlank()
	{
		return false;
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
		World.Instance.EventController.SetTopPanelVisible(false);
		World.Instance.EventController.SetSidePanelVisible(false);
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void Init(object state)
	{
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		window = new WorkWindow(Locale.GetText(ClientTextId.LBL_BATTLE_RESULT), ClientTextId.BTN_ARENA, OnBackClick, ClientTextId.BTN_BACK, null);
		m_BackBtn.Rect = WorkWindow.BackRect;
		content = new HTMLContent();
		content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
		content.Rect = window.ContentRect;
		// Reward is read only here, so it must be set before this screen opens; a later change
		// shows only after Init runs again.
		content.HtmlText = Reward;
	}

	protected override void Back(object sender, ElementEventArgs e)
	{
		// Event.current is null outside a GUI event; Use marks the click as handled so no other
		// control reacts to it.
		if (Event.current != null)
		{
			Event.current.Use();
		}
		World.GoBack();
	}

	internal override void Draw()
	{
		// Init creates content together with window, so this one check covers both.
		if (window != null)
		{
			window.Draw();
			content.Draw();
		}
		base.Draw();
	}

	protected override void OnDestroy()
	{
		if (window != null)
		{
			window.Delete();
			content.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return null;
	}
}
