/*
 * Screen shown while the hero is away on a quest. Init builds the work window with Skip and Cancel
 * buttons, asks the server for the current quest, and fills the title, location and music from the
 * reply. Update writes the quest timer's remaining time each frame. Skip checks the hero's shrooms
 * against the skip price before sending SkipQuestPacket, and Cancel asks for confirmation first.
 * Both replies look at the quest timer to learn whether the hero is back.
 */
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

/// <summary>The hero out on a quest: which quest, the time until the hero is back; the quest can be skipped for shrooms or cancelled.</summary>
internal class Quest : ScreenBase
{
	private WorkWindow window;

	private HeroInActivityCanvas activityCanvas;

	private FightData quest;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.quest;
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

	internal override bool IsSendBlank()
	{
		return false;
	}

	internal override void Init(object state)
	{
		// Init is where window and activityCanvas are built together; Draw and OnDestroy test only
		// window before using both.
		window = new WorkWindow(Locale.GetText(ClientTextId.LBL_OUT_TO_QUEST), ClientTextId.BTN_SKIP, OnSkipClick, ClientTextId.BTN_CANCEL, OnCancelClick);
		m_BackBtn.Rect = WorkWindow.BackRect;
		activityCanvas = new HeroInActivityCanvas();
		activityCanvas.Rect = window.ContentRect;
		activityCanvas.Label_2.Text = Locale.GetText(ClientTextId.LBL_OUT_TO_QUEST);
		ServerHandler.SendPacketWithHandler(new CurrentQuestPacket(), OnCurrentQuest);
		// Called once here so the time label is filled before the first frame.
		Update();
	}

	private void OnCurrentQuest(object sender, System.EventArgs e)
	{
		Dictionary<string, object> dic = sender as Dictionary<string, object>;
		// Until a reply passes this check, quest stays null and OnSkipClick falls back to the
		// price table.
		if (dic == null || !dic.ContainsKey("quest_name") || window == null)
		{
			return;
		}
		quest = QuestManager.ParseQuest(dic);
		window.Window.TitleText = quest.quest_name;
		activityCanvas.Label_2.Text = quest.QuestLocation_txt;
		InitMusic(quest.bgmusic);
	}

	internal override void Update()
	{
		base.Update();
		if (activityCanvas == null)
		{
			return;
		}
		TimerManager timers = World.Instance.LoaderHandler;
		// With no quest timer running, the label shows FormatTime of zero instead of a remaining
		// time.
		activityCanvas.Label.Text = timers.IsTimerRunning(TimerKind.quest_timer) ? timers.GetRemainingText(TimerKind.quest_timer) : timers.FormatTime(0f);
	}

	internal override void Draw()
	{
		if (window != null)
		{
			window.Draw();
			activityCanvas.Draw();
		}
		base.Draw();
	}

	protected override void Back(object sender, ElementEventArgs e)
	{
		if (Event.current != null)
		{
			Event.current.Use();
		}
		// The stranger shows this screen while the quest runs: Back goes past him.
		if (World.PeekScreenId() == ScreenId.suspicious_stranger)
		{
			World.PopScreen();
		}
		World.GoBack();
	}

	private void OnSkipClick(object sender, ElementEventArgs e)
	{
		SkillQuestTimerPrice price = (SkillQuestTimerPrice)PriceTable.GetPrice(PriceType.skip_quest_timer);
		// The quest's own skip_price wins when it is positive; otherwise the second entry of the
		// price's cost_ is used, or 0 when there is no such price. Example: skip_price 0 and cost_
		// {100, 12} give 12.
		int cost = quest != null && quest.skip_price > 0 ? quest.skip_price : (price == null ? 0 : price.cost_[1]);
		if (m_Char.GetMushrooms() < cost)
		{
			World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_NOT_ENOUGH_SHROOMS), Locale.GetText(ClientTextId.LBL_QUEST_SKIP_NOT_SHROOMS), SoundKind.ui_negative);
			return;
		}
		ServerHandler.SendPacketWithHandler(new SkipQuestPacket(), OnQuestSkipped);
	}

	/// <summary>The quest is over at once: the hero fought its foe. What the timer sends when it runs out (a blank
	/// request) brings that fight's notice, which shows the fight here (World.HandleQuestEvent).</summary>
	private void OnQuestSkipped(object sender, System.EventArgs e)
	{
		// After the skip, a stopped quest timer is the sign that it took; the client then sends
		// the timer's own packet itself.
		if (!World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
		{
			ServerHandler.SendPacket(World.Instance.LoaderHandler.CreateTimerPacket(TimerKind.quest_timer));
		}
	}

	private void OnCancelClick(object sender, ElementEventArgs e)
	{
		WorkWindow.Ask(ClientTextId.LBL_OUT_TO_QUEST, ClientTextId.DLG_CANCEL_QUEST, OnCancelAnswer);
	}

	private bool OnCancelAnswer(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Yes)
		{
			ServerHandler.SendPacketWithHandler(new CancelQuestPacket(), OnQuestLeft);
		}
		return true;
	}

	private void OnQuestLeft(object sender, System.EventArgs e)
	{
		// A timer that is still running means the hero is still out, so the screen stays.
		if (!World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
		{
			World.GoBack();
		}
	}

	protected override void OnDestroy()
	{
		if (window != null)
		{
			window.Delete();
			activityCanvas.Delete();
		}
	}

	public override Canvas GetScreenCanvas()
	{
		return activityCanvas;
	}
}
