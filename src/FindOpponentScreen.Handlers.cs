using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;
using Canvas = IxtaFen.Canvas;

internal partial class FindOpponentScreen
{
	/// <summary>
	/// Whether the cost line shows the timer's shroom price. Update compares it with the timer and
	/// redraws the cost when the two differ.
	/// </summary>
	private bool timerCostShown;

	/// <summary>Another screen picked the opponent to fight (a rating, a news): the arena shows him at once.</summary>
	internal static void SetPendingOpponent(PlayerData opponent)
	{
		pendingOpponent = opponent;
	}

	/// <summary>The shroom was eaten (the fight timer is over): the attack goes on.</summary>
	private void OnShroomEaten(object sender, EventArgs e)
	{
		World.Instance.GameStateHolder.SetLoading("EatShroom", false);
		ElementBase.NamedLocks.Remove("EatShroom");
		Attack();
	}

	/// <summary>The tutorial's fight log came: the fight is shown from it.</summary>
	private void OnAttackAnswer(object sender, EventArgs e)
	{
		Dictionary<string, object> log = sender as Dictionary<string, object>;
		if (log == null)
		{
			return;
		}
		RequestState state = new RequestState();
		state.Parameters = log;
		state.Handler = StartBattle;
		World.ChangeScreen(ScreenId.battlefield, new ScreenState2(), state);
	}

	private void OnAttackFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		arenaCanvas.Btn_Attack.Font = (Font)assign;
	}

	/// <summary>A moment after the arena opened with a picked opponent: he may be attacked.</summary>
	private void OnOpponentWaitDone(UnityEngine.Object assign, ResourceCallback wd)
	{
		// Cleared so that the next arena does not show this opponent again. The attack stays off
		// until here.
		pendingOpponent = null;
		EnableFinalizeFadeIn = true;
		if (arenaCanvas != null && opponent != null)
		{
			arenaCanvas.Btn_Attack.IsEnabled = true;
		}
	}

	/// <summary>A skill icon came in: it heads its column (wd.m_Params: the column).</summary>
	private void OnTabIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		// m_Params is the boxed column, 0 to 4, that Init gave each skill icon.
		int column = (int)wd.m_Params;
		arenaCanvas.Toolbar_1.Contents[column] = new ContentElement(new GUIContent((Texture2D)assign), arenaCanvas.Toolbar.Style);
	}

	/// <summary>What the search of the shown tab costs; while the fight timer runs, what the shroom that ends it costs.</summary>
	private void ShowSearchCost()
	{
		timerCostShown = World.Instance.LoaderHandler.IsTimerRunning(TimerKind.fight_timer);
		if (timerCostShown)
		{
			arenaCanvas.HTMLContent_Cost.HtmlText = "<h><f><t text=" + Locale.GetText(ClientTextId.LBL_SHROOMS_ARENA_COST).Replace("&value", TimerPrice().ToString()) + ";><f></h>";
			return;
		}
		SearchOpponentPricesPrice prices = PriceTable.GetPrice(PriceType.search_opponent_prices) as SearchOpponentPricesPrice;
		string key = CurrentSearchType().ToString();
		int[] cost = null;
		if (prices != null && prices.costs.ContainsKey(key))
		{
			cost = prices.costs[key];
		}
		// cost[0] is gold and cost[1] is shrooms, and gold wins when both are set. {0, 3} shows
		// "3" with the shroom icon. A missing price or two zeros shows no cost line.
		if (cost == null || (cost[0] == 0 && cost[1] == 0))
		{
			arenaCanvas.HTMLContent_Cost.HtmlText = string.Empty;
			return;
		}
		string text = cost[0] > 0 ? "[c:#e9b93dff]" + cost[0] + " [i:i_gold]" : "[c:#dc66c2ff]" + cost[1] + " [i:i_shroo]";
		arenaCanvas.HTMLContent_Cost.HtmlText = "<h><f><t text=" + text + ";><f></h>";
	}

	private SearchType CurrentSearchType()
	{
		// Tab 0 searches by skill, tab 1 by name, tab 2 by id (the zombie).
		switch (currentTab)
		{
		case 1:
			return SearchType.name;
		case 2:
			return SearchType.id;
		default:
			return SearchType.random;
		}
	}

	/// <summary>The arena's answer: the opponent found (sender: his PlayerData; lastError: the server's state), or none.</summary>
	private void OnOpponentFound(object sender, EventArgs e)
	{
		PlayerData found = sender as PlayerData;
		// Without a canvas the answer is dropped, and the search button is not enabled again.
		if (arenaCanvas == null)
		{
			return;
		}
		arenaCanvas.ButtonColored.IsEnabled = true;
		EnableFinalizeFadeIn = true;
		// An empty lastError or "ok" is a found opponent. Any other text is a state that picks the
		// message.
		if (found == null || (found.lastError != string.Empty && found.lastError != "ok"))
		{
			opponent = null;
			ShowNoOpponent(found == null ? string.Empty : found.lastError);
			return;
		}
		opponent = found;
		ShowOpponent();
	}

	private void ShowNoOpponent(string state)
	{
		int text = (int)ClientTextId.LBL_NO_OPPONENT;
		// Only "weak_health" and "attacked" have their own texts. Every other state, and no
		// answer, shows the common one.
		if (state == "weak_health")
		{
			text = (int)ClientTextId.LBL_DLG_WEAK_OPPONENT_HEALTH;
		}
		else if (state == "attacked")
		{
			text = (int)ClientTextId.LBL_YOU_HAVE_ATTACKED_THIS_ENEMY_WITHIN_AN_HOUR;
		}
		notOpponentCanvas.HTMLContent.HtmlText = "<v><f><c><t text=[loc:" + text + "];><f></v>";
		notOpponentCanvas.Visible = true;
		arenaCanvas.OpponentName_Label.Text = string.Empty;
		arenaCanvas.HTMLContent.HtmlText = "<h><v><f><c><t text=[loc:918]><f></v></h>";
		arenaCanvas.Btn_Attack.IsEnabled = false;
		// Columns 10 to 14 are the opponent's skill row, emptied here.
		for (int i = 10; i < 15; i++)
		{
			arenaCanvas.Toolbar_1.Contents[i] = new ContentElement(new GUIContent(string.Empty), arenaCanvas.Toolbar.Style);
		}
		AnimationCleaner.UnloadAllClips();
	}

	/// <summary>The opponent: name, skills in the last row, his figure; he may be attacked.</summary>
	private void ShowOpponent()
	{
		notOpponentCanvas.Visible = false;
		arenaCanvas.OpponentName_Label.Text = opponent.GetName();
		int column = 10;
		// Skill types 1 to 5 fill columns 10 to 14, the same order as the player's row in columns
		// 5 to 9.
		for (int i = 1; i < 6; i++)
		{
			arenaCanvas.Toolbar_1.Contents[column++] = new ContentElement(new GUIContent(opponent.GetSkillTotal((SkillType)i).ToString()), arenaCanvas.Toolbar.Style);
		}
		animationClip = AnimationClipHelper.GetClipByUser(opponent);
		if (animationClip != null)
		{
			arenaCanvas.AnimationsGUI.SpriteClip = animationClip;
			arenaCanvas.AnimationsGUI.Init(delegate(object s, EventArgs a)
			{
				arenaCanvas.AnimationsGUI.Start(0);
			});
		}
		// The attack is off while the hero is busy.
		arenaCanvas.Btn_Attack.IsEnabled = !m_Char.IsBusy();
		arenaCanvas.HTMLContent.HtmlText = "<h><v><f><c><t text=" + Locale.GetText(ClientTextId.LBL_PLAYER_LEVEL) + " " + opponent.GetLevel() + ";><f></v></h>";
	}

	/// <summary>Search: by skill (a random opponent), by the name written, or a zombie.</summary>
	private void OnSearchClick(object sender, ElementEventArgs e)
	{
		// The button stays off while a search is under way. OnOpponentFound turns it on again, and
		// an empty name turns it on at once.
		arenaCanvas.ButtonColored.IsEnabled = false;
		switch (currentTab)
		{
		case 1:
			string name = itemTab.TextField.Value.Trim();
			if (name == string.Empty)
			{
				arenaCanvas.ButtonColored.IsEnabled = true;
				return;
			}
			FindByName(name);
			break;
		case 2:
			// The zombie tab always searches by the id "zombie".
			FindById("zombie");
			break;
		default:
			ServerHandler.SendPacketWithHandler(new FindOpponentPacket(SearchType.random, Strength()), OnOpponentFound);
			break;
		}
	}

	/// <summary>The strength the skill search asks for: the toggle that is on.</summary>
	private string Strength()
	{
		if (skillSearchCanvas.ToggleButtonWeak.Value)
		{
			return "weak";
		}
		// Weak wins over strong when both are on. With neither on, the search asks for even.
		return skillSearchCanvas.ToggleButtonStrong.Value ? "strong" : "even";
	}

	/// <summary>The shown tab's search: its cost, and the search button only where the tab allows it.</summary>
	private void ShowCurrentTab()
	{
		ShowSearchCost();
		if (arenaCanvas.WindowEx.GetValue() != currentTab)
		{
			// SetValue raises the window's click (OnTabClick), which comes back here with the tab set.
			arenaCanvas.WindowEx.SetValue(currentTab);
		}
		arenaCanvas.ButtonColored.IsEnabled = true;
		// cachedPage is static, so a rebuilt arena opens on the same tab.
		cachedPage = currentTab;
	}

	/// <summary>The shrooms that end the fight timer (cancel_fight_timer).</summary>
	private static int TimerPrice()
	{
		CancelFightTimerPrice price = PriceTable.GetPrice(PriceType.cancel_fight_timer) as CancelFightTimerPrice;
		// With no price the cost is 0, so shroom count never blocks the attack.
		return price == null ? 0 : price.cost_[1];
	}

	/// <summary>Attack! With the fight timer running, a shroom ends it first (EatShroom); with too few the hero is told so.</summary>
	private void OnAttackClick(object sender, ElementEventArgs e)
	{
		// While EatShroom is locked, a second press is ignored until OnShroomEaten or an error
		// clears the lock.
		if (opponent == null || ElementBase.NamedLocks.Contains("EatShroom"))
		{
			return;
		}
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.fight_timer))
		{
			if (m_Char.GetMushrooms() < TimerPrice())
			{
				World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_NOT_ENOUGH_SHROOMS), Locale.GetText(ClientTextId.DLG_ARENA_NOT_SHROOM_TO_EAT), SoundKind.ui_negative);
				return;
			}
			EatShroom();
			return;
		}
		Attack();
	}

	private void Attack()
	{
		if (opponent == null)
		{
			return;
		}
		RequestState state = new RequestState();
		state.Request = new FightAttackPacket(opponent.m_UserID);
		state.Session = opponent;
		// In the tutorial the request is marked pending.
		state.IsPending = m_Char.inTutorial;
		state.Handler = StartBattle;
		World.ChangeScreen(ScreenId.battlefield, new ScreenState2(), state);
	}

	/// <summary>The opponent another screen picked is shown.</summary>
	private void ShowPendingOpponent()
	{
		opponent = pendingOpponent;
		ShowOpponent();
		// The attack stays off until OnOpponentWaitDone.
		arenaCanvas.Btn_Attack.IsEnabled = false;
	}

	/// <summary>The three search tabs: each panel in the tab area of the arena window.</summary>
	private void CreateSkillSearchCanvas()
	{
		skillSearchCanvas = new SkillSearchCanvas();
		skillSearchCanvas.Rect = arenaCanvas.DesignRect_Tab.ScreenRect;
		skillSearchCanvas.ToggleButtonWeak.ClickEvent = OnStrengthClick;
		skillSearchCanvas.ToggleButtonEven.ClickEvent = OnStrengthClick;
		skillSearchCanvas.ToggleButtonStrong.ClickEvent = OnStrengthClick;
	}

	/// <summary>Weak, even or strong: one of the three.</summary>
	private void OnStrengthClick(object sender, ElementEventArgs e)
	{
		// Only the pressed toggle stays on, so exactly one strength is chosen.
		skillSearchCanvas.ToggleButtonWeak.Value = sender == skillSearchCanvas.ToggleButtonWeak;
		skillSearchCanvas.ToggleButtonEven.Value = sender == skillSearchCanvas.ToggleButtonEven;
		skillSearchCanvas.ToggleButtonStrong.Value = sender == skillSearchCanvas.ToggleButtonStrong;
	}

	private void CreateItemTab()
	{
		itemTab = new ItemTab();
		itemTab.Rect = arenaCanvas.DesignRect_Tab.ScreenRect;
		itemTab.ButtonColored.ClickEvent = OnSearchClick;
	}

	private void CreateTeamTab()
	{
		teamTab = new TeamTab();
		teamTab.Rect = arenaCanvas.DesignRect_Tab.ScreenRect;
		teamTab.DrawTexture.Texture = (Texture2D)ResourceCache.Load(tabNames[2], new ResourceCallback(OnZombieLoaded, null));
		teamTab.HTMLContent.HtmlText = "<v><f><c><t text=[loc:910];><f></v>";
		teamTab.ButtonColored.ClickEvent = OnSearchClick;
	}

	private void OnZombieLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		teamTab.DrawTexture.Texture = (Texture2D)assign;
	}

	/// <summary>The tab shown last time.</summary>
	private void RestoreTab()
	{
		// cachedPage is kept within the three tabs, 0 to 2.
		currentTab = Mathf.Clamp(cachedPage, 0, 2);
	}

	/// <summary>A tab of the arena window was pressed.</summary>
	private void OnTabClick(object sender, ElementEventArgs e)
	{
		currentTab = arenaCanvas.WindowEx.GetValue();
		ShowCurrentTab();
	}
}
