/*
 * Guard screen. If the guard timer is already running, Init jumps straight to the guarding screen.
 * Otherwise it builds a WorkWindow and a GuardWelcomeCanvas with the slider at 8 hours and shows
 * the reward. Update polls each frame: it switches screens once the timer runs, and it rebuilds
 * the reward text when the slider moves.
 */
using IxtaFen;
using UnityEngine;

/// <summary>The village guard: choose how many hours to guard for (up to 8) and see the gold they bring, then go guarding.</summary>
internal class HourCounter : ScreenBase
{
	private WorkWindow window;

	private GuardWelcomeCanvas welcomeCanvas;

	/// <summary>
	/// -1 means no reward text has been shown yet. GetCurrentHoursCount never returns less than 1.
	/// </summary>
	private int shownHours = -1;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.guard;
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
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.guard_timer))
		{
			World.ChangeScreen(ScreenId.guarding, (ScreenState2)null);
			// This returns before window and welcomeCanvas are built. Draw, Update and OnDestroy
			// then skip their parts, and GetScreenCanvas returns null.
			return;
		}
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		window = new WorkWindow(Locale.GetText(ClientTextId.BTN_GUARD), ClientTextId.BTN_GO_GUARDING, OnGoGuarding, ClientTextId.BTN_BACK, null);
		m_BackBtn.Rect = WorkWindow.BackRect;
		welcomeCanvas = new GuardWelcomeCanvas();
		welcomeCanvas.Rect = window.ContentRect;
		welcomeCanvas.HorizontalSliderFixed.Value = 8;
		RefreshReward();
	}

	/// <summary>The hours chosen on the slider (at least one).</summary>
	internal int GetCurrentHoursCount()
	{
		if (welcomeCanvas == null)
		{
			return 8;
		}
		// A slider value of 0 counts as 1 hour.
		return Mathf.Max(1, welcomeCanvas.HorizontalSliderFixed.Value);
	}

	private void RefreshReward()
	{
		shownHours = GetCurrentHoursCount();
		GuardRewardPrice price = (GuardRewardPrice)PriceTable.GetPrice(PriceType.guard_reward_per_unit);
		// For example, a cost of 25 over 3 hours gives 75. With no price, the reward shows 0.
		int reward = price == null ? 0 : price.cost * shownHours;
		welcomeCanvas.HTMLContent_Guard_cost.HtmlText = "<h><f><c><t font=font_6;text=[c:#feb7b5ff]" + shownHours + " " + Locale.GetText(ClientTextId.LBL_GUARD_HOURS_TO_GET) + " [c:#e9b93dff]" + reward + " [i:i_gold];><f></h>";
	}

	internal override void Update()
	{
		base.Update();
		// Guarding began without this screen's request (the resume of dialog 80's ReNew button).
		if (welcomeCanvas != null && World.Instance.LoaderHandler.IsTimerRunning(TimerKind.guard_timer))
		{
			World.ChangeScreen(ScreenId.guarding, (ScreenState2)null);
			return;
		}
		// The text is rebuilt only when the value changes, for example when the slider moves from
		// 3 to 5.
		if (welcomeCanvas != null && shownHours != GetCurrentHoursCount())
		{
			RefreshReward();
		}
	}

	internal override void Draw()
	{
		if (window != null)
		{
			window.Draw();
			welcomeCanvas.Draw();
		}
		base.Draw();
	}

	private void OnGoGuarding(object sender, ElementEventArgs e)
	{
		// When the timer can't start, nothing is sent and the screen stays.
		if (!World.Instance.LoaderHandler.CanStartTimer(TimerKind.guard_timer, true))
		{
			return;
		}
		Packet packet = new GuardStartPacket(GetCurrentHoursCount(), 0, 0);
		ServerHandler.SendPacketWithHandler(packet, OnGuardStarted);
	}

	private void OnGuardStarted(object sender, System.EventArgs e)
	{
		// The timer is checked again because the reply alone does not prove that guarding began.
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.guard_timer))
		{
			World.ChangeScreen(ScreenId.guarding, (ScreenState2)null);
		}
	}

	protected override void OnDestroy()
	{
		if (window != null)
		{
			window.Delete();
			welcomeCanvas.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return welcomeCanvas;
	}
}
