/*
 * The cave screen. When the shrooms cave timer already runs, Init goes straight to the shroomsmine
 * screen; otherwise it builds a work window with a go-mining button and a welcome canvas in the
 * window's content area. The button sends one ShroomsCaveTimerPacket, guarded by a named lock and
 * a loading spinner, and the answer's handler clears both before changing screen if the timer now
 * runs.
 */
using IxtaFen;
using UnityEngine;

/// <summary>The Mush Cave: what gathering mushes means, and the way in to dig them (a timed job).</summary>
internal class MineController : ScreenBase
{
	protected WorkWindow window;

	private ShroomsMineWelcomeCanvas welcomeCanvas;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.cave;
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
		// Returning here leaves window and welcomeCanvas null, which Draw, OnDestroy and
		// GetScreenCanvas all allow for.
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.shrooms_cave_timer))
		{
			World.ChangeScreen(ScreenId.shroomsmine, (ScreenState2)null);
			return;
		}
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		window = new WorkWindow(Locale.GetText(ClientTextId.BTN_SHROOMSCAVE), ClientTextId.BTN_GOMINING, OnGoMining, ClientTextId.BTN_BACK, null);
		m_BackBtn.Rect = WorkWindow.BackRect;
		welcomeCanvas = new ShroomsMineWelcomeCanvas();
		welcomeCanvas.Rect = window.ContentRect;
	}

	private void OnGoMining(object sender, ElementEventArgs e)
	{
		GoToMine();
	}

	/// <summary>Starts digging (when no other timed job runs) and goes down the mine.</summary>
	internal void GoToMine()
	{
		// The lock name also keys the spinner, so a second press before the answer comes back
		// returns here without sending again.
		if (ElementBase.NamedLocks.Contains("PacketShroomsMiningStart") || !World.Instance.LoaderHandler.CanStartTimer(TimerKind.shrooms_cave_timer, true))
		{
			return;
		}
		ElementBase.NamedLocks.Add("PacketShroomsMiningStart", 1);
		World.Instance.GameStateHolder.SetLoading("PacketShroomsMiningStart", true);
		ServerHandler.SendPacketWithHandler(new ShroomsCaveTimerPacket(), OnMiningStarted);
	}

	private void OnMiningStarted(object sender, System.EventArgs e)
	{
		ElementBase.NamedLocks.Remove("PacketShroomsMiningStart");
		World.Instance.GameStateHolder.SetLoading("PacketShroomsMiningStart", false);
		// The timer is checked again after the answer, so if it did not start, the player stays on
		// this screen.
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.shrooms_cave_timer))
		{
			World.ChangeScreen(ScreenId.shroomsmine, (ScreenState2)null);
		}
	}

	internal override void Draw()
	{
		if (welcomeCanvas != null)
		{
			window.Draw();
			welcomeCanvas.Draw();
		}
		base.Draw();
	}

	protected override void OnDestroy()
	{
		if (window != null)
		{
			window.Delete();
		}
		if (welcomeCanvas != null)
		{
			welcomeCanvas.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return welcomeCanvas;
	}
}
