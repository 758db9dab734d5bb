// The game's enums. Where a number is read from data or cast from an int, the value is fixed here.
global using SkillKind = SkillType;
global using PlayerSide = BattleSide;
global using ArrowTarget = TutorialArrowKind;
global using ChatColors = PlayerAttribute;
global using Character = PlayerData;
global using AppInstance = HeroCompareMode;
global using ResourceLoader = ResourceCache;
global using LoadRequest = ResourceCallback;

/// <summary>
/// After none = 0 the members take 1, 2, ... in order, so init is 1 and used is 2. Inserting a
/// screen renumbers every later one.
/// </summary>
public enum ScreenId
{
	invalid = -1,
	none = 0,
	init,
	used,
	intro,
	village,
	mansion,
	craft_hero,
	hero,
	hero_edit,
	merchant,
	forge,
	market,
	tavern,
	bartender,
	quest,
	battlefield,
	battlefield_quest,
	battle_debriefing,
	arena,
	Wall,
	tower,
	road,
	landscape,
	stable,
	cage,
	golden_mine,
	treasury,
	gold_treasury,
	shrooms_treasury,
	shrooms,
	cave,
	shroomsmine,
	guard,
	guarding,
	inf_board,
	suspicious_stranger,
	slot_mashine,
	table_cost,
	facebook_synch,
	guild,
	chat,
	online,
	tasks
}

// 12..18 hold the buildings whose level tables the server sends, 19 and 20 the two treasury parts (BuildingLevelTable).
public enum BuildingType
{
	/// <summary>
	/// 0 is the default of an unset BuildingType field, so such a field reads as invalid.
	/// </summary>
	invalid = 0,
	arena,
	forge,
	guard,
	information_board,
	market,
	merchant,
	shrooms_cave,
	shrooms_dealer,
	tavern,
	tower,
	/// <summary>
	/// 11 has no member. treasury pins 12, and cage through wall follow as 13 to 18.
	/// </summary>
	treasury = 12,
	cage,
	golden_mine,
	landscape,
	road,
	stable,
	wall,
	gold_treasury = 19,
	shrooms_treasury = 20
}

// What a building step lacks: Cost[0] gold, Cost[1] shrooms (BuildingManager.CheckPrice).
internal class BuildingState
{
	internal int[] Cost = new int[2];
}

// Equip slot of a worn kind = kind - 1 (EquipPanel).
public enum ItemKind { none = 0, helmet = 1, amulet = 2, armor = 3, weapon = 4, shield = 5, ring = 6, potions = 7, boost = 8 }
/// <summary>
/// invalid is -1, so a default ItemLocation (0) is bag, not invalid.
/// </summary>
public enum ItemLocation { invalid = -1, bag = 0, equip, merchant }
public enum ItemCategory { weapon, outfit, magic, boost }
public enum ItemFilter { all, buy, old }
// ok and possible are one answer: the hero may use the item.
public enum ItemCheckResult { possible, ok = possible, req_level, placeholder }
public enum HolderFilter { bag_holders, magic_holders, equip_holders, merchant, skills }
public enum PlacementResult { success, fail, busy, cost, requirement, full_health, boost_type, boost_buy_and_use, tutorial }
public enum ContainerEvent { ContainsBagChanged, ContainsEquipChanged }

// 1..5 are the five skills in the order the game lists them; level follows (StatCalculator counts 1..6).
public enum SkillType { attack = 1, defence = 2, agility = 3, health = 4, luck = 5, level = 6, count = 7 }

public enum Gender { male, female }
public enum BodyPart { Body, Head }
// 1..20: layers of the body drawn in this order; above 20: worn things.
public enum BoneSlot { shadow = 1, body = 2, head = 3, starhit = 4, Helmet = 21, Armor = 22, Weapon = 23, Shield = 24 }
/// <summary>
/// Player and Arena are other names for self (0) and opponent (1), not further sides. existing is
/// 2.
/// </summary>
public enum BattleSide { self, opponent, existing, Player = self, Arena = opponent }
public enum HeroCompareMode { Self, heghts }

/// <summary>
/// Numbered from 0 in the listed order. Inserting a member renumbers those after it.
/// </summary>
public enum PriceType
{
	cancel_fight_timer,
	skip_quest_timer,
	shrooms_cave_instances,
	change_skin_price,
	guard_reward_per_unit,
	shop_new_items_price,
	guard_resume_price,
	money2_bonus_packs,
	rate_for_one_dollar,
	search_opponent_prices,
	money2_bonus_packs_first_pay
}

/// <summary>
/// count is 2, the number of counters, and is not a counter itself.
/// </summary>
public enum CounterKind { gold, shrooms, count }
public enum SoundKind { ui_message, ui_negative, ui_positive, ui_pop_up }
public enum PlayFlag { none, skipIfPlaing }
public enum IconSize { small, midle }
public enum SearchType { random, id, name }

// Written as numbers in the dialog templates (WindowsManager).
public enum DialogButton
{
	/// <summary>
	/// Numbers follow the order from Ok = 0, so Cancel is 2. Inserting a button shifts every later
	/// one, so a new button goes at the end.
	/// </summary>
	Ok, Ok_Green, Cancel, Yes, No, Back, BackEx, Exit, Accept, Reject, Later, Skip, Rate, Download,
	ReNew, ReSend, Send_Message, More_Help, Brag, Attack, Arena, Tower, Treasury, Merchant, Bartender,
	Dealer, Cave, Guard, INFBOARD, Dig_more, Add_shrooms
}
public enum WindowStyle { SingleFrame, DecorFrame, TutorialFrame }

public enum LoadState { init, done }
public enum ArchiveLoadState { invalid, begin, loaded, load_error, save_error, check_error }
public enum ScaleAxis { none, width, height }
public enum ScrollMode { none, ninefive, vertical }
public enum DimensionKind { none, width, height }

public enum TutorialArrowKind { top, bottom, left, right }
public enum PlacementTarget { canva, hud, screenbase }
// What a tutorial step asks of the player (TBaseAction.Create picks the action class by it).
public enum UserActionType { none, click, tap, label, highlight, hand_trace, skill_bonus, scroll_merchant }
public enum MovedItem { none }

[System.Serializable]
internal class BringFrontElement
{
	public string name = string.Empty;
}

// Guild screen tabs (in the order of their titles) and the war tab's views; 0 is "none shown yet", so the first choice shows.
internal enum GuildTab { structure = 1, chat, war, edit }
internal enum GuildWarView { battle = 1, war_status, items }
public enum ChatScreen { messages }

public enum ActionType { unknow, idle, attack, critical_attack, block, dodge, hurt, knockout, win, lose }

// Server error numbers (errorID): group * 1000 + number. The fight ones are the codes the fight screens get back.
internal enum ServerErrorCode
{
	/// <summary>
	/// By the prefixes, group 10 is global, 11 authorization, 12 the shop, 14 activities and 15 the
	/// guard.
	/// </summary>
	GLOBAL_IN_ACTIVITY = 10001,
	AUTHORIZATION_LOGIN_IS_BUSY = 11001,
	AUTHORIZATION_LOGIN_IS_TOO_SHORT = 11002,
	AUTHORIZATION_LOGIN_IS_TOO_LONG = 11003,
	AUTHORIZATION_LOGIN_CONTAINS_SPECIAL_SYMBOLS = 11004,
	AUTHORIZATION_USER_NOT_EXISTS = 11005,
	AUTHORIZATION_MAIL_NOT_VALID = 11006,
	AUTHORIZATION_PLAYING_FROM_OTHER_DEVICE = 11007,
	SHOP_THING_CANT_USE = 12001,
	SHOP_NOT_ENOUGH_SPACE_FOR_ITEMS = 12002,
	SHOP_NOT_ENOUGH_SPACE_FOR_POTIONS = 12003,
	/// <summary>
	/// These are in fight group 13: 13002 is number 2 of that group. 13001 and 13004 have no member
	/// here.
	/// </summary>
	FIGHT_NOT_ENOUGH_HEALTH = 13002,
	FIGHT_OPPONENT_AVOIDED_BATTLE = 13003,
	FIGHT_OPPONENT_IS_TOO_WEAK = 13005,
	FIGHT_OPPONENT_IS_TOO_STRONG = 13006,
	FIGHT_OPPONENT_WAIT_1_HOUR = 13007,
	ACTIVITY_QUEST_NOT_ENOUGH_ENERGY = 14001,
	ACTIVITY_QUEST_NOT_ENOUGH_HEALTH = 14002,
	ACTIVITY_SHROOMS_CAVE_LOW_LEVEL = 14003,
	GUARD_USE_TIME_MORE_THAN_AVAILABLE = 15001
}
