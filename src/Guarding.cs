/*
 * Runs the guard-duty screen: Init builds the scene canvas, a work window whose button cancels
 * guarding, and a progress canvas inside that window, then Update fills the progress bar from the
 * guard timer in the shared TimerManager. Cancelling asks first, sends SkipGuardPacket on Yes and,
 * when the server answers, clears the local guard timer and switches to the guard screen.
 * OnDestroy deletes the elements and unloads all animation clips.
 */
using IxtaFen;
using UnityEngine;

/// <summary>The hero at guard duty: the guarding scene and the time left; guarding can be cancelled.</summary>
internal class Guarding : ScreenBase
{
	private GuardingCanvas canvas;

	private WorkWindow window;

	private GuardWorkCanvas workCanvas;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.guarding;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void Init(object state)
	{
		// Music starts here only once loading is done.
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		canvas = new GuardingCanvas();
		canvas.Rect = World.BaseWindowRect;
		m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
		window = new WorkWindow(Locale.GetText(ClientTextId.BTN_GUARD), ClientTextId.LBL_CANCEL_GUARD, OnCancelClick, ClientTextId.BTN_BACK, null);
		workCanvas = new GuardWorkCanvas();
		workCanvas.Rect = window.ContentRect;
		Update();
	}

	internal override void Update()
	{
		base.Update();
		// Before Init runs, workCanvas is null and only the base update happens.
		if (workCanvas == null)
		{
			return;
		}
		TimerManager timers = World.Instance.LoaderHandler;
		if (!timers.IsTimerRunning(TimerKind.guard_timer))
		{
			workCanvas.ProgressBarGuard.Value = 0f;
			workCanvas.ProgressBarGuard.Text = timers.FormatTime(0f);
			window.Button.IsEnabled = false;
			return;
		}
		// Elapsed share in percent: a 3600 s timer with 900 s left gives 100 - 900 / 3600 * 100 =
		// 75.
		workCanvas.ProgressBarGuard.Value = 100f - timers.GetRemainingSeconds(TimerKind.guard_timer) / timers.GetTimerLength(TimerKind.guard_timer) * 100f;
		workCanvas.ProgressBarGuard.Text = timers.GetRemainingText(TimerKind.guard_timer);
	}

	internal override void Draw()
	{
		if (canvas != null)
		{
			canvas.Draw();
			window.Draw();
			workCanvas.Draw();
		}
		base.Draw();
	}

	private void OnCancelClick(object sender, ElementEventArgs e)
	{
		WorkWindow.Ask(ClientTextId.LBL_CANCEL_GUARD, ClientTextId.DLG_CANCEL_GUARD, OnCancelAnswer);
	}

	private bool OnCancelAnswer(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Yes)
		{
			ServerHandler.SendPacketWithHandler(new SkipGuardPacket(), OnGuardCancelled);
		}
		return true;
	}

	private void OnGuardCancelled(object sender, System.EventArgs e)
	{
		// The timer is zeroed locally so it no longer counts as running once the server has
		// confirmed the cancel.
		World.Instance.LoaderHandler.SetTimer(TimerKind.guard_timer, 0f, 0f, null);
		World.ChangeScreen(ScreenId.guard, (ScreenState2)null);
	}

	protected override void OnDestroy()
	{
		if (canvas != null)
		{
			canvas.AnimationsGUI_knight.Delete();
			canvas.AnimationsGUI_dragon.Delete();
			canvas.DrawTextureAnimBg.Delete();
			window.Delete();
			workCanvas.Delete();
		}
		// Runs even if Init never built the canvas.
		AnimationCleaner.UnloadAllClips();
	}

	public override Canvas GetScreenCanvas()
	{
		return canvas;
	}
}
