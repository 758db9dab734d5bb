using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A hero as the server's "user" and "user_items" tables describe it (keys in the model protocol notes):
// money, level and experience, life and energy, looks, skills, buildings and things.
public partial class PlayerData
{
	internal string usernameIngame = string.Empty;
	internal string referal = string.Empty;
	private int experience;
	private int experienceMax;
	private int maxLife;
	/// <summary>
	/// Bag and magic sizes stay 5 until the server's bag_size or magic_size arrives.
	/// </summary>
	private int bagSize = 5;
	private int magicSize = 5;
	private int guildId;
	private bool isActive;
	private List<Item> savedEquip = new List<Item>();
	private Dictionary<string, string> savedPlaces = new Dictionary<string, string>();

	// Readies a hero made for another player (opponent, profile, fight log).
	internal static void Initialize(PlayerData player)
	{
		player.ResetLoadFlags();
	}

	// Makes the containers and the arrays; registers which user-table key sets what.
	private void CreateInventory()
	{
		// 15 matches the equip_holders capacity in GetHolderCapacity and the 15 buttons
		// GetSlotButtons builds.
		inventory = new InventoryManager(15, this);
		// These stay empty until the "tower" key arrives. GetBuildingLines indexes them by the
		// tower's level, so that key must come before a tower line is built.
		towerPrimary = new int[0];
		towerSecondary = new int[0];
	}

	private void RegisterFieldHandlers()
	{
		AddFieldHandler("id", delegate(object o, bool v) { m_UserID = Convert.ToString(o); });
		AddFieldHandler("name", delegate(object o, bool v) { SetUserName(Convert.ToString(o)); });
		AddFieldHandler("nick_name", delegate(object o, bool v) { nickName = Convert.ToString(o); });
		AddFieldHandler("avatar_url", delegate(object o, bool v) { avatarUrl = Convert.ToString(o); });
		AddFieldHandler("login", delegate(object o, bool v) { usernameIngame = Convert.ToString(o); });
		AddFieldHandler("referal", delegate(object o, bool v) { referal = Convert.ToString(o); });
		AddFieldHandler("is_temp", delegate(object o, bool v) { isTemp = Convert.ToBoolean(o); });
		AddFieldHandler("is_guest", delegate(object o, bool v) { isGuest = Convert.ToBoolean(o); });
		AddFieldHandler("is_active", SetActive);
		AddFieldHandler("level", delegate(object o, bool v) { level = Convert.ToInt32(o); });
		AddFieldHandler("money1", delegate(object o, bool v) { SetGold(Convert.ToInt32(o)); });
		AddFieldHandler("energy", delegate(object o, bool v) { SetEnergy(Convert.ToInt32(o)); });
		AddFieldHandler("life", delegate(object o, bool v) { SetHealth(Convert.ToInt32(o)); });
		AddFieldHandler("new_message_count", delegate(object o, bool v) { SetMessageCount(Convert.ToInt32(o)); });
		AddFieldHandler("experience", delegate(object o, bool v) { experience = Convert.ToInt32(o); });
		AddFieldHandler("experience_max", delegate(object o, bool v) { experienceMax = Convert.ToInt32(o); });
		AddFieldHandler("max_life", delegate(object o, bool v) { maxLife = Convert.ToInt32(o); });
		AddFieldHandler("max_energy", delegate(object o, bool v) { maxEnergy = Convert.ToInt32(o); });
		AddFieldHandler("rating", delegate(object o, bool v) { rating = Convert.ToInt32(o); });
		AddFieldHandler("guild_id", delegate(object o, bool v) { guildId = Convert.ToInt32(o); });
		AddFieldHandler("bag_size", delegate(object o, bool v) { bagSize = Convert.ToInt32(o); });
		AddFieldHandler("magic_size", delegate(object o, bool v) { magicSize = Convert.ToInt32(o); });
		// Any value other than "f" gives a male hero.
		AddFieldHandler("gender", delegate(object o, bool v) { CurrGender = Convert.ToString(o) == "f" ? Gender.female : Gender.male; });
		AddFieldHandler("race", delegate(object o, bool v) { CurrRace = (CharacterRace)Convert.ToInt32(o); });
		AddFieldHandler("body", delegate(object o, bool v) { SetBodyIndex(Convert.ToInt32(o)); });
		AddFieldHandler("head", delegate(object o, bool v) { headIndex = Convert.ToInt32(o); });
		foreach (SkillType skill in new SkillType[] { SkillType.attack, SkillType.defence, SkillType.agility, SkillType.health, SkillType.luck })
		{
			// Each delegate gets its own copy of the skill, so it does not share the loop variable
			// with the other delegates.
			SkillType id = skill;
			// The user-table keys are the enum names: attack, defence, agility, health, luck.
			AddFieldHandler(id.ToString(), delegate(object o, bool v) { m_Skils.SetStatPoints(id, Convert.ToInt32(o)); });
		}
		AddFieldHandler("buildings", delegate(object o, bool v)
		{
			foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)o)
			{
				// Levels are merged in. A building missing from a later table keeps its old level.
				buildingLevels[pair.Key] = Convert.ToInt32(pair.Value);
			}
		});
		AddFieldHandler("tower", delegate(object o, bool v)
		{
			Dictionary<string, object> tower = (Dictionary<string, object>)o;
			// Both "primary" and "secondary" must be present; a missing one throws
			// KeyNotFoundException.
			towerPrimary = ToInts((ArrayList)tower["primary"]);
			towerSecondary = ToInts((ArrayList)tower["secondary"]);
		});
	}

	private static int[] ToInts(ArrayList list)
	{
		int[] values = new int[list.Count];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = Convert.ToInt32(list[i]);
		}
		return values;
	}

	// A new session: nothing of the user is loaded yet.
	private void ResetLoadFlags()
	{
		isLoaded = false;
		userLoaded = false;
	}

	// The player's own hero tells the boost panels when its bags change.
	private void SubscribeBagChanged()
	{
		// battleSide is read when the event fires, not when the subscription is made.
		inventory.Subscribe(delegate(object s, EventArgs e) { EventHub.RaiseBoostersChanged(battleSide); }, ContainerEvent.ContainsBagChanged);
	}

	// The equipment changed: the skill bonuses of what is worn are counted again.
	private void OnEquipChanged(object sender, EventArgs e)
	{
		// A fresh calculator each time drops the bonuses of things taken off. Values add up across
		// slots: a helmet with attack 3 and a weapon with attack 5 give 8.
		m_BonusSkils = new StatCalculator();
		Dictionary<SkillType, int> bonus = new Dictionary<SkillType, int>();
		for (int i = 0; i < 6; i++)
		{
			Item it = inventory.GetItem(i, ItemLocation.equip, HolderFilter.equip_holders);
			if (it == null)
			{
				continue;
			}
			foreach (KeyValuePair<SkillType, int> pair in it.skills)
			{
				bonus[pair.Key] = (bonus.ContainsKey(pair.Key) ? bonus[pair.Key] : 0) + pair.Value;
			}
		}
		foreach (KeyValuePair<SkillType, int> pair in bonus)
		{
			m_BonusSkils.SetStatPoints(pair.Key, pair.Value);
		}
	}

	// --- the server's tables ---

	// Takes the things of tbl["user_items"].
	internal void LoadItems(Dictionary<string, object> tbl)
	{
		// Without "user_items", the things and equipment bonuses are left as they were.
		if (!tbl.ContainsKey("user_items"))
		{
			return;
		}
		inventory.Load((ArrayList)tbl["user_items"]);
		OnEquipChanged(null, null);
		EventHub.RaiseBoostersChanged(battleSide);
	}

	// The "current_user" answer: the user table (ServerHandler takes it out of {"user": {...}}).
	internal void ApplyData(Dictionary<string, object> tbl)
	{
		// Both the wrapped {"user": {...}} form and a bare user table are accepted.
		ApplyUserTable(tbl.ContainsKey("user") ? (Dictionary<string, object>)tbl["user"] : tbl, true);
	}

	internal void ApplyTable(Dictionary<string, object> tbl)
	{
		LoadItems(tbl);
	}

	// Applies a user table that came while the hero was not ready.
	internal void Tick()
	{
		// Only the latest pending table is kept, because ApplyUserTable overwrites it. It is
		// cleared before being applied.
		if (isReady && pendingTable != null)
		{
			Dictionary<string, object> table = pendingTable;
			pendingTable = null;
			ApplyUserTable(table, pendingFromVars);
		}
	}

	// --- money ---

	internal int GetGold()
	{
		return money1;
	}

	internal void SetGold(int value)
	{
		money1 = value;
		// stateHandler is also the backing list of the StateChanged event, so both kinds of
		// subscriber hear every gold change.
		if (stateHandler != null)
		{
			stateHandler(this, EventArgs.Empty);
		}
	}

	// All shrooms (bought and dug).
	internal int GetMushrooms()
	{
		return money2;
	}

	internal void SetMushrooms(int value)
	{
		money2 = value;
		if (stateHandler2 != null)
		{
			stateHandler2(this, EventArgs.Empty);
		}
	}

	// The dug shrooms (money3), part of GetMushrooms().
	internal int GetMoney3()
	{
		return money3;
	}

	internal void SetMoney3(int value)
	{
		money3 = value;
	}

	// The shrooms that are not dug ones.
	internal int GetUndugMushrooms()
	{
		// money2 holds the total (ApplyUserTable adds money3 into it). With a total of 50 and 20
		// dug, this gives 30.
		return money2 - money3;
	}

	// Tokens (money4).
	internal int GetTokens()
	{
		return money4;
	}

	internal void SetTokens(int value)
	{
		money4 = value;
		if (stateHandler3 != null)
		{
			stateHandler3(this, EventArgs.Empty);
		}
	}

	// Who hears of gold (AddGoldListener), shroom (AddMushroomsListener) and token (AddTokensListener) changes.
	internal void AddGoldListener(StateCallback e)
	{
		stateHandler += e;
	}

	internal void AddMushroomsListener(StateCallback e)
	{
		stateHandler2 += e;
	}

	internal void AddTokensListener(StateCallback e)
	{
		stateHandler3 += e;
	}

	// --- level, life, energy ---

	internal int GetLevel()
	{
		return level;
	}

	internal int GetExperience()
	{
		return experience;
	}

	// The experience the next level needs.
	internal int GetMaxExperience()
	{
		return experienceMax;
	}

	internal void SetHealth(int value)
	{
		life = value;
	}

	internal int GetHealth()
	{
		return life;
	}

	internal int GetMaxHealth()
	{
		return maxLife;
	}

	internal int GetEnergy()
	{
		return energy;
	}

	internal void SetEnergy(int value)
	{
		energy = value;
	}

	internal void SetMessageCount(int value)
	{
		messageCount = value;
	}

	internal void SetIsActive(bool active)
	{
		isActive = active;
	}

	// The tutorial step the hero is at.
	internal int TutorialStep
	{
		get { return tutorialStep; }
	}

	internal int GetGuildId()
	{
		return guildId;
	}

	// --- name and looks ---

	internal string GetName()
	{
		return displayName;
	}

	internal string GetUserName()
	{
		return displayName;
	}

	internal string CharName()
	{
		return displayName;
	}

	internal void SetUserName(string name)
	{
		displayName = name;
		if (heroNameListeners != null)
		{
			heroNameListeners(name);
		}
	}

	internal int GetBodyIndex()
	{
		return bodyIndex;
	}

	internal int GetBossBody()
	{
		return bodyIndex;
	}

	internal int GetFaceID()
	{
		return headIndex;
	}

	internal void SetBodyIndex(int body)
	{
		bodyIndex = body;
		if (battleSide == BattleSide.self && appearanceChanged != null)
		{
			appearanceChanged(null, null);
		}
	}

	// The picture of the hero's head.
	internal string GetHeadIcon()
	{
		return heroPartCache.BuildHeadName(CurrGender, CurrRace);
	}

	// A random look: gender, and a body among those the race has ("bodies" of its races table).
	internal void RandomizeAppearance()
	{
		// Range(int, int) excludes its upper bound, so the result is 0 or 1.
		CurrGender = UnityEngine.Random.Range(0, 2) == 0 ? Gender.male : Gender.female;
		// Without race parameters, or without an entry for the race, the body stays as it is.
		if (raceParams != null && raceParams.ContainsKey(CurrRace.ToString()))
		{
			Dictionary<string, object> race = (Dictionary<string, object>)raceParams[CurrRace.ToString()];
			if (race.ContainsKey("bodies"))
			{
				// The upper bound is exclusive, so bodies 4 picks 1 to 4.
				SetBodyIndex(UnityEngine.Random.Range(1, Convert.ToInt32(race["bodies"]) + 1));
			}
		}
	}

	internal void AddHeroChangeListener(HeroChangeListener e)
	{
		// These are the same lists as the HeroChange and HeroName events.
		heroChangeListeners += e;
	}

	internal void RemoveHeroChangeListener(HeroChangeListener e)
	{
		heroChangeListeners -= e;
	}

	internal void AddHeroNameListener(HeroNameListener e)
	{
		heroNameListeners += e;
	}

	internal void RemoveHeroNameListener(HeroNameListener e)
	{
		heroNameListeners -= e;
	}

	// Who hears that the hero's looks changed.
	internal void AddAppearanceListener(EventHandler e)
	{
		appearanceChanged += e;
	}

	internal void RemoveAppearanceListener(EventHandler e)
	{
		appearanceChanged -= e;
	}

	internal void AddHandler(CameraPosDelegate e)
	{
		// This goes to the static Scene.CameraPosInLocationChanged, not to cameraPosHandler behind
		// the CameraPos event.
		Scene.CameraPosInLocationChanged += e;
	}

	internal void RemoveHandler(CameraPosDelegate e)
	{
		Scene.CameraPosInLocationChanged -= e;
	}

	internal void AddCameraListener(CameraPosDelegate e)
	{
		AddHandler(e);
	}

	internal void RemoveCameraListener(CameraPosDelegate e)
	{
		RemoveHandler(e);
	}

	// --- skills ---

	// A skill with the bonus of what the hero wears.
	internal int GetSkillTotal(SkillType id)
	{
		// Base plus the bonus of worn things, without boost bonuses: attack 10 with +8 worn gives
		// 18.
		return GetSkill(id) + GetSkillBonus(id);
	}

	internal int GetSkill(SkillType id)
	{
		return m_Skils.GetStatPoints(id);
	}

	internal int GetSkillBonus(SkillType id)
	{
		return m_BonusSkils.GetStatPoints(id);
	}

	internal int GetSkillLevel(SkillType id)
	{
		return m_Skils.GetStatPoints(id);
	}

	internal void SetSkillLevel(SkillType id, int value)
	{
		m_Skils.SetStatPoints(id, value);
	}

	// The gold a level of a skill costs (training is paid in gold: DLG_NOT_ENOUGH_GOLD, the training room's texts).
	internal int GetSkillCost(SkillType id, int lvl)
	{
		return m_Skils.CalculateStat(id, lvl);
	}

	// What the hero pays skill training with: his gold.
	internal int GetSkillPoints()
	{
		// Skill points are the gold itself, so SetSkillPoints also notifies the gold listeners.
		return GetGold();
	}

	internal void SetSkillPoints(int value)
	{
		SetGold(value);
	}

	// --- buildings ---

	internal int GetBuildingLevel(BuildingType bld)
	{
		return GetLevelWidget(bld.ToString());
	}

	internal int GetBuildingLvl(BuildingType bld)
	{
		return GetBuildingLevel(bld);
	}

	internal int GetLevelWidget(string building)
	{
		// A building never received counts as level 0.
		return buildingLevels.ContainsKey(building) ? buildingLevels[building] : 0;
	}

	// --- timers ---

	// The hero is away (quest, guard or digging).
	internal bool IsBusy()
	{
		TimerManager timers = World.Instance.LoaderHandler;
		return timers.IsTimerRunning(TimerKind.quest_timer) || timers.IsTimerRunning(TimerKind.guard_timer) || timers.IsTimerRunning(TimerKind.shrooms_cave_timer);
	}

	internal bool IsLocked()
	{
		return IsBusy();
	}

	// The time until the hero may fight again, as the fight timer view shows it.
	internal string GetFightTimeLeft()
	{
		return World.Instance.LoaderHandler.GetRemainingText(TimerKind.fight_timer);
	}

	internal string GetFightTime()
	{
		return GetFightTimeLeft();
	}
}
