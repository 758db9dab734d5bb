/*
 * Runs the mine screen while the shrooms cave timer counts down. Init builds the scene canvas and
 * a work window and then calls Update once. Each Update compares the timer's running state with
 * `digging`; when they differ it switches the window button between cancel and dig-more and
 * redraws the progress bar. A click on that button either returns to the mine or asks for
 * confirmation, sends the cancel packet, clears the timer and moves to the cave screen.
 */
using IxtaFen;
using UnityEngine;

/// <summary>Down the mine: the digging scene and the time left; digging can be cancelled, and once done the hero may dig more.</summary>
internal class ShroomsMineScreen : MineController
{
	private ShroomsMineCanvas canvas;

	private ShroomsMineWorkCanvas workCanvas;

	private bool digging;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.shroomsmine;
		}
	}

	internal override void Init(object state)
	{
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		canvas = new ShroomsMineCanvas();
		canvas.Rect = World.BaseWindowRect;
		m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
		window = new WorkWindow(Locale.GetText(ClientTextId.LBL_MINING), ClientTextId.LBL_WND_CANCEL_MINING, OnButtonClick, ClientTextId.BTN_BACK, null);
		workCanvas = new ShroomsMineWorkCanvas();
		workCanvas.Rect = window.ContentRect;
		// `digging` starts as the opposite of the timer's state, so the Update call below always
		// finds a mismatch and sets the button's text once.
		digging = !World.Instance.LoaderHandler.IsTimerRunning(TimerKind.shrooms_cave_timer);
		Update();
	}

	internal override void Update()
	{
		base.Update();
		// Update can run before Init has created the work canvas; it then does nothing beyond the
		// base update.
		if (workCanvas == null)
		{
			return;
		}
		TimerManager timers = World.Instance.LoaderHandler;
		bool running = timers.IsTimerRunning(TimerKind.shrooms_cave_timer);
		if (running != digging)
		{
			digging = running;
			window.Button.LocaleID = running ? ClientTextId.LBL_WND_CANCEL_MINING : ClientTextId.BTN_DIG_MORE;
			window.Button.Text = Locale.GetText(window.Button.LocaleID);
		}
		// When no timer is running the bar shows a full 100 with a time of zero.
		if (!running)
		{
			workCanvas.ProgressBarShrooms.Value = 100f;
			workCanvas.ProgressBarShrooms.Text = timers.FormatTime(0f);
			return;
		}
		// Percentage elapsed, for example a 600 s timer with 150 s left gives 100 - 150/600*100 =
		// 75.
		workCanvas.ProgressBarShrooms.Value = 100f - timers.GetRemainingSeconds(TimerKind.shrooms_cave_timer) / timers.GetTimerLength(TimerKind.shrooms_cave_timer) * 100f;
		workCanvas.ProgressBarShrooms.Text = timers.GetRemainingText(TimerKind.shrooms_cave_timer);
	}

	private void OnButtonClick(object sender, ElementEventArgs e)
	{
		// `digging` is false once the timer has stopped, so the button then means dig more rather
		// than cancel.
		if (!digging)
		{
			GoToMine();
			return;
		}
		WorkWindow.Ask(ClientTextId.LBL_WND_CANCEL_MINING, ClientTextId.DLG_CANCEL_MINING, OnCancelAnswer);
	}

	private bool OnCancelAnswer(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Yes)
		{
			ServerHandler.SendPacketWithHandler(new CancelShroomsCavePacket(), OnMiningCancelled);
		}
		return true;
	}

	private void OnMiningCancelled(object sender, System.EventArgs e)
	{
		// The cave timer is zeroed on this side once the server has handled the cancel, and only
		// then does the screen change.
		World.Instance.LoaderHandler.SetTimer(TimerKind.shrooms_cave_timer, 0f, 0f, null);
		World.ChangeScreen(ScreenId.cave, (ScreenState2)null);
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

	protected override void OnDestroy()
	{
		if (canvas != null)
		{
			canvas.AnimationsGUI.Delete();
			canvas.SecondAnimationsGUI.Delete();
			canvas.DrawTextureAnimBg.Delete();
			window.Delete();
			workCanvas.Delete();
		}
		AnimationCleaner.UnloadAllClips();
	}

	public override Canvas GetScreenCanvas()
	{
		return canvas;
	}
}
