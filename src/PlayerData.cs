/*
 * Holds one player's state (currencies, timers, appearance, buildings, inventory and skill
 * calculators) and keeps it in step with server data. ApplyUserData resets the bonus calculators,
 * loads items and then passes the "current_user"/"user" table to ApplyUserTable. ApplyUserTable
 * sends known keys to the handlers registered in the constructor, and for the local side it also
 * reads currencies, tutorial flags and timers. The rest of the class turns that state into output:
 * sidebar text for buildings and items, boosted skill totals, and texture layer lists for drawing
 * the character. battleSide decides whether appearance and local-only updates run at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;

public partial class PlayerData
{
    /// <summary>
    /// Inclusive bounds for a player name's length.
    /// </summary>
    public const int MIN_NAME_LENGTH = 2;
    public const int MAX_NAME_LENGTH = 16;
    /// <summary>
    /// Empty until server data sets it.
    /// </summary>
    public string m_UserID;

    private string displayName;
    private int money1;
    private int money2;
    private int money3;
    private int money4;
    private int energy;
    private int life;
    private int messageCount;
    private int level;
    private bool isLoaded;
    /// <summary>
    /// -1 until a "tutorial_step" value arrives; ApplyUserTable stores 25 as 24.
    /// </summary>
    internal int tutorialStep;
    internal string nickName;
    internal string avatarUrl;
    internal bool isTemp;
    internal ScreenId heroCraft;
    public UserProfile m_BackUpChar;
    internal int maxEnergy;
    /// <summary>
    /// Raw table set by SetRaceParams; it is replaced whole, not merged.
    /// </summary>
    internal Dictionary<string, object> raceParams;
    internal string mailAddress;
    internal string sessionToken;
    internal bool inTutorial;
    internal bool isGuest;
    /// <summary>
    /// Set once the unconfirmed-mail dialog has been shown, so this instance shows it only once.
    /// </summary>
    private bool mailNoticeShown;
    internal string lastError;
    internal int shroomsTimer;
    internal int guardTimer;
    private int rating;
    /// <summary>
    /// Set only in the constructor; BattleSide.self turns on appearance events, bag and equip
    /// subscriptions, and the local-only part of ApplyUserTable.
    /// </summary>
    private BattleSide battleSide;
    private InventoryManager inventory;
    /// <summary>
    /// Maps a server field name to the handler ApplyUserTable calls with that field's value.
    /// </summary>
    private Dictionary<string, FieldHandler> fieldHandlers;
    /// <summary>
    /// Indexed directly by tower level in GetBuildingLines, so each array must have an entry for
    /// every tower level that can occur.
    /// </summary>
    private int[] towerSecondary;
    private int[] towerPrimary;
    private bool userLoaded;
    /// <summary>
    /// Static, so it is shared by every PlayerData; Awake on any instance clears it.
    /// </summary>
    internal static bool isGameReady;
    internal BuildingLevelTable buildingData;
    internal string heroSummary;
    private HeroPartCache heroPartCache;
    public StatCalculator m_Skils;
    public StatCalculator m_BonusSkils;
    public StatCalculator m_BoostBonusSkills;
    private Gender currGender;
    private CharacterRace currRace;
    private int bodyIndex;
    private int headIndex;
    /// <summary>
    /// Building name to level; BuildSidebarEntries walks it to make one sidebar entry per shown
    /// building.
    /// </summary>
    private Dictionary<string, int> buildingLevels;
    internal bool isReady;
    /// <summary>
    /// Table and flag kept by ApplyUserTable when it runs while isReady is false.
    /// </summary>
    private Dictionary<string, object> pendingTable;
    private bool pendingFromVars;
    private HeroChangeListener heroChangeListeners;
    private HeroNameListener heroNameListeners;
    private CameraPosDelegate cameraPosHandler;
    private CameraPosDelegate cameraPosHandler2;
    private StateCallback stateHandler;
    private StateCallback stateHandler2;
    private EventHandler extraHandler1;
    private StateCallback stateHandler3;
    private StateCallback stateHandler4;
    private StateCallback stateHandler5;
    private StateCallback stateHandler6;
    private BuildingChangedHandler buildingChangedHandlers;
    private GenderChangedHandler genderChangedHandlers;
    private CameraPosDelegate cameraPosHandler3;
    private CameraPosDelegate cameraPosHandler4;
    private EventHandler appearanceChanged;
    private HeroChangedHandler heroChangedHandlers;
    private StateCallback stateHandler7;
    private EventHandler userUpdated;
    private EventHandler userVarsUpdated;
    private EventHandler extraHandler2;
    private EventHandler raceParamsChanged;
    private EventHandler extraHandler3;
    /// <summary>
    /// Lazily built static lookup tables that turn a string into a case index for the switches in
    /// GetBuildingLines and ReadField.
    /// </summary>
    private static Dictionary<string, int> buildingSwitchMap;
    private static Dictionary<string, int> typeSwitchMap;

    /// <summary>
    /// Sets defaults for a player on the given side. fieldHandlers is created before
    /// RegisterFieldHandlers fills it, and m_Skils exists before CreateInventory runs.
    /// </summary>
    internal PlayerData(BattleSide side) {
        m_UserID = string.Empty;
        displayName = string.Empty;
        tutorialStep = -1;
        nickName = string.Empty;
        avatarUrl = string.Empty;
        heroCraft = ScreenId.craft_hero;
        // Default energy cap until server data says otherwise.
        maxEnergy = 120;
        mailAddress = string.Empty;
        sessionToken = string.Empty;
        // A new player starts in the tutorial until a table sets in_tutorial, or a partial update
        // leaves it out.
        inTutorial = true;
        lastError = string.Empty;
        fieldHandlers = new Dictionary<string, FieldHandler>();
        heroSummary = string.Empty;
        m_BonusSkils = new StatCalculator();
        m_BoostBonusSkills = new StatCalculator();
        currGender = Gender.male;
        currRace = CharacterRace.elf;
        buildingLevels = new Dictionary<string, int>();
        // True by default, so ApplyUserTable applies tables right away and only holds one back if
        // this flag is later cleared.
        isReady = true;
        battleSide = side;
        m_Skils = new StatCalculator();
        CreateInventory();
        currGender = Gender.male;
        currRace = CharacterRace.elf;
        // The cache is handed this instance, so it must be created after the appearance fields
        // above have their defaults.
        heroPartCache = new HeroPartCache(this);
        RegisterFieldHandlers();
    }

    /// <summary>
    /// Each event below wraps a private multicast delegate field; subscribers are combined with +=
    /// and removed with -=.
    /// </summary>
    internal event HeroChangeListener HeroChange {
        add { heroChangeListeners += value; }
        remove { heroChangeListeners -= value; }
    }

    internal event HeroNameListener HeroName {
        add { heroNameListeners += value; }
        remove { heroNameListeners -= value; }
    }

    internal event CameraPosDelegate CameraPos {
        add { cameraPosHandler += value; }
        remove { cameraPosHandler -= value; }
    }

    internal event StateCallback StateChanged {
        add { stateHandler += value; }
        remove { stateHandler -= value; }
    }

    internal event BuildingChangedHandler BuildingChanged {
        add { buildingChangedHandlers += value; }
        remove { buildingChangedHandlers -= value; }
    }

    internal event GenderChangedHandler GenderChanged {
        add { genderChangedHandlers += value; }
        remove { genderChangedHandlers -= value; }
    }

    internal event HeroChangedHandler HeroChanged {
        add { heroChangedHandlers += value; }
        remove { heroChangedHandlers -= value; }
    }

    /// <summary>
    /// Estimates the gold a treasury keeps: the player's gold above eight times count_g, times the
    /// percentage. Example: gold 1000, count_g 50, percent 25 gives 1000 - 400 = 600, then 600 * 25
    /// / 100 = "150". If gold is at or below the threshold the result is "0". It reads the global
    /// World.Instance.Player, not this instance.
    /// </summary>
    internal static string CalcSavedMoney(int count_g, long saves_money1_percent) {
        long gold = count_g;
        long income = World.Instance.Player.GetGold() - gold * 8;
        income = income <= 0 ? 0 : income;
        return (income * saves_money1_percent / 100).ToString();
    }

    /// <summary>
    /// Builds the colour-tagged effect lines shown under one building in the sidebar, chosen by
    /// building name and level. Names not in the map and a null key give an empty list. Most cases
    /// read that level's data from BuildingLevelTable and index it by field name, so a missing
    /// field throws KeyNotFoundException.
    /// </summary>
    private List<string> GetBuildingLines(KeyValuePair<string, int> kv) {
        List<string> values = new List<string>();
        int num = kv.Value;
        Dictionary<string, string> dictionary;
        Dictionary<string, string> dictionary2;
        GuardRewardPrice ratingDataForIndex;
        int num2;
        string str;
        string str2;
        string str3;
        string str4;
        Dictionary<string, string> dictionary3;
        string str5;
        Dictionary<string, string> dictionary4;
        Dictionary<string, string> dictionary5;
        string str6;
        int value;
        int num4;
        int num5;
        string str7;
        string str8;
        Dictionary<string, string> dictionary6;
        int num6;
        int num7;
        long num8;
        int num9;
        int num10;
        string str9;
        Dictionary<string, string> dictionary7;
        Dictionary<string, string> dictionary8;
        string str10;
        string str11;
        string key = kv.Key;
        if (key != null) {
            int num3;
            // Built on first use and then reused by all instances.
            if (buildingSwitchMap == null) {
                Dictionary<string, int> dictionary11 = new Dictionary<string, int>(8);
                dictionary11.Add("tower", 0);
                dictionary11.Add("road", 1);
                dictionary11.Add("gold_treasury", 2);
                dictionary11.Add("golden_mine", 3);
                dictionary11.Add("landscape", 4);
                dictionary11.Add("shrooms_treasury", 5);
                dictionary11.Add("stable", 6);
                dictionary11.Add("wall", 7);
                buildingSwitchMap = dictionary11;
            }
            if (buildingSwitchMap.TryGetValue(key, out num3)) {
                switch (num3) {
                case 0:
                    // The tower level is used directly as an index into both tower arrays.
                    values.Add("[c:#feb7b5ff]" + towerPrimary[num] + " " + Locale.GetText(ClientTextId.TBL_TOWER_1));
                    values.Add("[c:#feb7b5ff]" + towerSecondary[num] + " " + Locale.GetText(ClientTextId.TBL_TOWER_2));
                    return values;

                case 1:
                    dictionary = BuildingLevelTable.GetLevelData(BuildingType.road, num);
                    values.Add(string.Concat(new object[] { "[c:#feb7b5ff]", dictionary["additional_gold_percent"], "% ", Locale.GetText(0x475) }));
                    values.Add(string.Concat(new object[] { "[c:#feb7b5ff]", dictionary["chance_to_disable_opponent_wall_percent"], "% ", Locale.GetText(0x476) }));
                    return values;

                case 2:
                    dictionary2 = BuildingLevelTable.GetLevelData(BuildingType.gold_treasury, num);
                    ratingDataForIndex = (GuardRewardPrice)PriceTable.GetPrice(PriceType.guard_reward_per_unit);
                    // The base amount is eight times the per-unit guard reward. Example: cost 12
                    // gives 96.
                    num2 = ratingDataForIndex.cost * 8;
                    // Level 1 shows only the base amount. Level 2 shows the base plus the
                    // CalcSavedMoney share. Any other level returns an empty list.
                    if (kv.Value == 1) {
                        str = Locale.GetText(0x471);
                        str = str.Replace("&count_g", num2.ToString());
                        values.Add(str);
                        return values;
                    }
                    if (kv.Value == 2) {
                        str2 = Locale.GetText(0x472);
                        str3 = CalcSavedMoney(ratingDataForIndex.cost, long.Parse(dictionary2["saves_money1_percent"]));
                        str4 = "[c:#e9b93dff]" + num2.ToString() + "[c:#e9b93dff]+[c:#e9b93dff]" + str3;
                        str2 = str2.Replace("&count_g", str4);
                        values.Add(str2);
                    }
                    return values;

                case 3:
                    // The golden mine gets a line only once the player reaches its minimum level;
                    // missing level data also gives no line.
                    if (GetLevel() >= BuildingLevelTable.GetMinLevel(BuildingType.golden_mine)) {
                        dictionary3 = BuildingLevelTable.GetLevelData(BuildingType.golden_mine, num);
                        if (dictionary3 != null) {
                            str5 = "0";
                            // Falls back to "0" when the level data has no hourly rate.
                            if (dictionary3.ContainsKey("money_per_hour")) {
                                str5 = dictionary3["money_per_hour"];
                            }
                            values.Add("[c:#e9b93dff]" + str5 + " " + Locale.GetText(0x47c));
                        }
                    }
                    return values;

                case 4:
                    dictionary4 = BuildingLevelTable.GetLevelData(BuildingType.landscape, num);
                    values.Add(string.Concat(new object[] { "[c:#feb7b5ff]", dictionary4["chance_to_avoid_battle_percent"], "% ", Locale.GetText(0x384) }));
                    values.Add(string.Concat(new object[] { "[c:#feb7b5ff]", dictionary4["chance_to_disable_road_percent"], "% ", Locale.GetText(0x383) }));
                    return values;

                case 5:
                    dictionary5 = BuildingLevelTable.GetLevelData(BuildingType.shrooms_treasury, num);
                    // Level 1 shows the smaller of undug mushrooms and the saved amount, and the
                    // smaller of tokens and saves_money4. Example: saves_money2 100 with 40 undug
                    // shows 40; with 150 undug it shows 100.
                    if (kv.Value == 1) {
                        str6 = Locale.GetText(ClientTextId.LBL_EFFECT_SHROO_TRE);
                        value = int.Parse(dictionary5["saves_money2"]);
                        num4 = GetUndugMushrooms() - value;
                        if (num4 <= 0) {
                            str6 = str6.Replace("&count_s", "[c:#feb7b5ff]" + GetUndugMushrooms().ToString());
                        } else {
                            str6 = str6.Replace("&count_s", "[c:#feb7b5ff]" + dictionary5["saves_money2"]);
                        }
                        num5 = int.Parse(dictionary5["saves_money4"]);
                        str7 = num5.ToString();
                        if (GetTokens() < num5) {
                            str7 = GetTokens().ToString();
                        }
                        str6 = str6.Replace("&count_t", str7);
                        values.Add(str6);
                        return values;
                    }
                    // Level 2 shows the level-1 amounts plus a percentage of whatever is above
                    // them, using level-1 data for the base and level-2 data for the percentages.
                    // Example: base 100, 300 undug, percent 50 gives num7 200 and num8 100, so it
                    // shows "100 + 100".
                    if (kv.Value == 2) {
                        str8 = Locale.GetText(ClientTextId.LBL_EFFECT_SHROO_LARG_TRE);
                        dictionary6 = BuildingLevelTable.GetLevelData(BuildingType.shrooms_treasury, 1);
                        num6 = int.Parse(dictionary6["saves_money2"]);
                        num7 = GetUndugMushrooms() - num6;
                        if (num7 <= 0) {
                            str8 = str8.Replace("&count_s", "[c:#feb7b5ff]" + GetUndugMushrooms().ToString());
                        } else {
                            num8 = (num7 * long.Parse(dictionary5["saves_money2_percent"])) / 100L;
                            str8 = str8.Replace("&count_s", "[c:#feb7b5ff]" + num6.ToString() + " [c:#feb7b5ff]+ [c:#feb7b5ff]" + num8.ToString());
                        }
                        num9 = int.Parse(dictionary6["saves_money4"]);
                        num10 = GetTokens();
                        // The surplus of tokens over the level-1 base is clamped at zero. Example:
                        // base 10, 30 tokens, percent 50 shows "10 + 10". With 5 tokens the
                        // surplus is 0, so it shows "5". With 0 tokens it shows "0".
                        long num11 = num10 - num9;
                        if (num11 <= 0L) {
                            num11 = 0L;
                        }
                        long num12 = (num11 * long.Parse(dictionary5["saves_money4_percent"])) / 100L;
                        str9 = string.Empty;
                        if (num11 == 0L) {
                            if (num10 > 0) {
                                str9 = num10.ToString();
                            } else {
                                str9 = num12.ToString();
                            }
                        } else {
                            str9 = num9 + " + " + num12;
                        }
                        str8 = str8.Replace("&count_t", str9);
                        values.Add(str8);
                    }
                    return values;

                case 6:
                    dictionary7 = BuildingLevelTable.GetLevelData(BuildingType.stable, num);
                    values.Add(Locale.GetText(ClientTextId.TBL_STABLE_1) + " [c:#feb7b5ff]" + dictionary7["quest_acceleration_percent"] + "% ");
                    return values;

                case 7:
                    dictionary8 = BuildingLevelTable.GetLevelData(BuildingType.wall, num);
                    str10 = dictionary8["defence"];
                    str11 = dictionary8["defence_percent"];
                    // The percentage is added only when it is not exactly "0". Example: defence
                    // "20" with "5" shows "20 + 5%".
                    if (str11 != "0") {
                        str10 = str10 + " + " + str11 + "%";
                    }
                    values.Add("[c:#feb7b5ff]" + str10 + " " + Locale.GetText(ClientTextId.TBL_WALLS_1));
                    return values;
                }
            }
        }
        return values;
    }

    /// <summary>
    /// Adds the skill effects of active boost items into skills_data. Flat boosts add their values
    /// directly. Percent boosts scale the hero's base points from m_Skils, so the order of the
    /// items changes the result. The state argument is not read here.
    /// </summary>
    internal void AddBoostSkills(ItemFilter state, ref Dictionary<SkillType, int> skills_data) {
        List<Item> list = inventory.GetActiveEffects();
        foreach (Item aan2 in list) {
            if (aan2.itemKind == ItemKind.boost) {
                if (InventoryManager.IsFlatBoost(aan2.itemId)) {
                    foreach (KeyValuePair<SkillType, int> pair in aan2.skills) {
                        // The level skill and key 0 are never added by flat boosts.
                        if ((pair.Key == SkillType.level) || (pair.Key == 0)) {
                            continue;
                        }
                        if (!skills_data.ContainsKey(pair.Key)) {
                            skills_data.Add(pair.Key, pair.Value);
                        } else {
                            skills_data[pair.Key] += pair.Value;
                        }
                    }
                    continue;
                }
                foreach (KeyValuePair<SkillType, int> pair2 in aan2.skillsPercent) {
                    int hero_skill = m_Skils.GetStatPoints(pair2.Key);
                    int num3 = 0;
                    if (skills_data.ContainsKey(pair2.Key)) {
                        num3 = skills_data[pair2.Key];
                    }
                    int num4 = 0;
                    // With no prior bonus the result is a share of the base. Example: base 40 at
                    // 10% gives 4. With a prior bonus the share is taken of bonus plus base and
                    // added on. Example: prior 5, base 40, 10% gives 5 + (45 * 10 / 100, cut to 4)
                    // = 9.
                    if (num3 == 0) {
                        num4 = (int)((hero_skill * pair2.Value) / ((float)100));
                    } else {
                        num4 = num3 + ((int)((num3 + hero_skill) * pair2.Value / ((float)100)));
                    }
                    if (skills_data.ContainsKey(pair2.Key)) {
                        skills_data[pair2.Key] = num4;
                    } else {
                        skills_data.Add(pair2.Key, num4);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces raceParams with the given table and then notifies listeners with null arguments. A
    /// value that is not a string-to-object dictionary throws InvalidCastException.
    /// </summary>
    internal void SetRaceParams(object data) {
        if (World.UseDebugLog) {
            UnityEngine.Debug.LogError("SetRaceParams SetRaceParams SetRaceParams");
        }
        raceParams = (Dictionary<string, object>)data;
        if (raceParamsChanged != null) {
            raceParamsChanged(null, null);
        }
    }

    /// <summary>
    /// Makes one entry per building, leaving out treasury, cage, rock and village, and leaving out
    /// golden_mine below its minimum level. Then it makes one entry per non-potion item from the
    /// full item list. Building entries come first.
    /// </summary>
    internal List<TextListEntry> BuildSidebarEntries() {
        List<TextListEntry> values = new List<TextListEntry>();
        foreach (KeyValuePair<string, int> kv in buildingLevels) {
            if (((((kv.Key != "treasury") && (kv.Key != "cage")) && (kv.Key != "rock")) && (kv.Key != "village")) && ((kv.Key != "golden_mine") || (GetLevel() >= BuildingLevelTable.GetMinLevel(BuildingType.golden_mine)))) {
                TextListEntry item = new TextListEntry();
                item.Name = World.GetLocalizedPlaceName(kv.Key) + " [i:i_level] " + kv.Value.ToString();
                item.Values = GetBuildingLines(kv);
                values.Add(item);
            }
        }
        List<Item> items = GetItems(ItemFilter.all);
        for (int i = 0; i < items.Count; i++) {
            if (items[i].itemKind != ItemKind.potions) {
                values.Add(items[i].ToTextListEntry());
            }
        }
        return values;
    }

    /// <summary>
    /// Joins the HTML of all sidebar entries inside fixed wrapper tags; exists is always set to
    /// true.
    /// </summary>
    internal string BuildSidebarXml(out bool exists) {
        exists = true;
        List<TextListEntry> entries = BuildSidebarEntries();
        string xml = "<s><v><p >";
        for (int i = 0; i < entries.Count; i++) {
            xml += entries[i].ToHtml();
        }
        xml += "<f></v></s>";
        return xml;
    }

    /// <summary>
    /// Makes text only for req_level; every other result gives an empty string.
    /// </summary>
    internal static string GetRequirementText(ItemCheckResult st, Item it) {
        if (st == ItemCheckResult.req_level) {
            return "[c:#feb7b5ff]" + it.level.ToString() + " [c:#feb7b5ff]" + Locale.GetText(1226);
        }
        return string.Empty;
    }

    /// <summary>
    /// The level requirement is checked first. Race-specific amulets and rings that do not fit the
    /// hero also return req_level, so callers cannot tell the two apart by the result.
    /// </summary>
    internal ItemCheckResult CheckItemUsable(Item it) {
        if (GetLevel() < it.level) {
            return ItemCheckResult.req_level;
        }
        if (!it.anyRace) {
            if (it.itemKind == ItemKind.amulet || it.itemKind == ItemKind.ring) {
                if (!it.fitsHero) {
                    return ItemCheckResult.req_level;
                }
            }
        }
        return ItemCheckResult.possible;
    }

    /// <summary>
    /// True while the building is below its table maximum; the table decides the maximum.
    /// </summary>
    internal bool CanBuild(BuildingType bld) {
        return GetBuildingLevel(bld) < BuildingLevelTable.GetMaxLevel(bld);
    }

    /// <summary>
    /// A null list returns right away without calling OnUseItems. An empty list calls it at once
    /// with null arguments. Otherwise the packet is sent and the callback is passed to the server
    /// handler.
    /// </summary>
    internal void UseItems(EventHandler OnUseItems, List<Item> m_TempArrUsed) {
        List<Item> used = m_TempArrUsed;
        if (m_TempArrUsed == null) {
            if (World.UseDebugLog) {
                UnityEngine.Debug.LogError("!!!!!!!!!!!!!!!!! m_TempArrUsed == null");
            }
            return;
        }
        if (used.Count > 0) {
            Packet packet = new UseItemsPacket2(used);
            ServerHandler.SendPacketWithHandler(packet, OnUseItems);
        } else if (OnUseItems != null) {
            OnUseItems(null, null);
        }
    }

    /// <summary>
    /// Both bonus calculators are replaced before LoadItems, so bonuses are rebuilt from the new
    /// data and not added to the old totals. The user table is applied only when "current_user" is
    /// present. evnt runs after the table is applied either way.
    /// </summary>
    internal void ApplyUserData(Dictionary<string, object> tbl, EventHandler evnt, bool from_vars) {
        m_BonusSkils = new StatCalculator();
        m_BoostBonusSkills = new StatCalculator();
        LoadItems(tbl);
        if (tbl.ContainsKey("current_user")) {
            Dictionary<string, object> currentUser = (Dictionary<string, object>)tbl["current_user"];
            ApplyUserTable((Dictionary<string, object>)currentUser["user"], from_vars);
        }
        if (evnt != null) {
            evnt(null, null);
        }
    }

    /// <summary>
    /// Merchant and equip sizes are fixed at 10 and 15; bag and magic sizes come from the player.
    /// -1 marks an unknown filter, and GetItemSlots then returns no slots.
    /// </summary>
    internal int GetHolderCapacity(HolderFilter fltr) {
        switch (fltr) {
        case HolderFilter.merchant:
            return 10;
        case HolderFilter.bag_holders:
            return GetBagSize();
        case HolderFilter.magic_holders:
            return GetMagicSize();
        case HolderFilter.equip_holders:
            return 15;
        default:
            return -1;
        }
    }

    /// <summary>
    /// Potions are the only kind that is hidden.
    /// </summary>
    private bool IsShownKind(ItemKind hl) {
        if (hl == ItemKind.potions) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The appearance is always randomized. A name is requested from the server only when with_name
    /// is set, and only then can eh be reached through the packet handler.
    /// </summary>
    internal void RequestRename(bool with_name, EventHandler eh) {
        RandomizeAppearance();
        if (with_name) {
            int mode = 1;
            Packet packet = new GenerateNamePacket(this, mode);
            ServerHandler.SendPacketWithHandler(packet, eh);
        }
    }

    /// <summary>
    /// Setting the same value does nothing. A change fires appearanceChanged only for the local
    /// side, but genderChanged fires for any side.
    /// </summary>
    public Gender CurrGender {
        get {
            return currGender;
        }
        set {
            if (currGender != value) {
                currGender = value;
                if (battleSide == BattleSide.self && appearanceChanged != null) {
                    appearanceChanged(null, null);
                }
                if (genderChangedHandlers != null) {
                    genderChangedHandlers(currGender);
                }
            }
        }
    }

    /// <summary>
    /// Like CurrGender, except no race-specific event fires.
    /// </summary>
    public CharacterRace CurrRace {
        get {
            return currRace;
        }
        set {
            if (currRace != value) {
                currRace = value;
                if (battleSide == BattleSide.self && appearanceChanged != null) {
                    appearanceChanged(null, null);
                }
            }
        }
    }

    /// <summary>
    /// Writes the fields directly, so no gender event fires. For the local side appearanceChanged
    /// fires even when nothing changed.
    /// </summary>
    internal void SetAppearance(int body, CharacterRace race, Gender gender) {
        bodyIndex = body;
        currRace = race;
        currGender = gender;
        if (battleSide == BattleSide.self && appearanceChanged != null) {
            appearanceChanged(null, null);
        }
    }

    /// <summary>
    /// Always returns 15 buttons. Slots past the end of the item array, or holding null, get the
    /// empty style with no icon.
    /// </summary>
    internal ContentElement[] GetSlotButtons(HolderFilter fltr) {
        UnityEngine.GUIStyle style = StyleSkinManager.GetStyle("ButtonItemInventoryEmty", null);
        ContentElement[] buttons = new ContentElement[15];
        Item[] items = inventory.GetSlots(fltr);
        for (int i = 0; i < 15; i++) {
            if (items != null && i < items.Length && items[i] != null) {
                buttons[i] = new ContentElement(new UnityEngine.GUIContent(string.Empty), style, items[i].GetIcon());
            } else {
                buttons[i] = new ContentElement(new UnityEngine.GUIContent(string.Empty), style);
            }
        }
        return buttons;
    }

    /// <summary>
    /// Returns at most the smaller of slot_count and the holder's capacity. Example: slot_count 20
    /// with a merchant capacity of 10 gives 10 entries. Entries can be null if the inventory
    /// returns null for a slot.
    /// </summary>
    internal List<Item> GetItemSlots(int slot_count, ItemLocation from, HolderFilter filtr) {
        List<Item> slots = new List<Item>(slot_count);
        int capacity = GetHolderCapacity(filtr);
        for (int i = 0; i < slot_count; i++) {
            if (i < capacity) {
                Item item = inventory.GetItem(i, from, filtr);
                slots.Add(item);
            }
        }
        return slots;
    }

    internal InventoryManager GetInventory() {
        return inventory;
    }

    /// <summary>
    /// Any part other than body or head maps to 0.
    /// </summary>
    internal int GetBodyPartValue(BodyPart part) {
        switch (part) {
        case BodyPart.Body:
            return GetBodyIndex();
        case BodyPart.Head:
            return GetFaceID();
        default:
            return 0;
        }
    }

    /// <summary>
    /// Formats the bonus with its sign: 3 gives "+3", -3 gives "-3", and 0 gives an empty string.
    /// </summary>
    internal string GetBonusSkillText(SkillType id) {
        int bonus = m_BonusSkils.GetStatPoints(id);
        if (bonus == 0) {
            return string.Empty;
        }
        if (bonus > 0) {
            return "+" + bonus;
        }
        return "-" + UnityEngine.Mathf.Abs(bonus);
    }

    internal void Awake() {
        // This clears the static flag for every instance, not just this one.
        isGameReady = false;
        ResetLoadFlags();
    }

    /// <summary>
    /// Only the local player subscribes to bag and equip change events; other sides subscribe to
    /// nothing here.
    /// </summary>
    internal void Start() {
        if (battleSide == BattleSide.self) {
            SubscribeBagChanged();
        }
        switch (battleSide) {
        case BattleSide.self:
            inventory.Subscribe(new EventHandler(OnEquipChanged), ContainerEvent.ContainsEquipChanged);
            break;
        }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the same field name is registered twice.
    /// </summary>
    private void AddFieldHandler(string str, FieldHandler e) {
        fieldHandlers.Add(str, e);
    }

    /// <summary>
    /// Picks the conversion from the runtime type of the value already in val, so val must be
    /// non-null before the call. A missing key, or a type not in the map, leaves val unchanged. For
    /// Gender, "f" gives female and any other value gives male. For CharacterRace, the value is
    /// converted to int and cast.
    /// </summary>
    private void ReadField(ref object val, string key, Dictionary<string, object> table) {
        if (table.ContainsKey(key)) {
            string typeName = val.GetType().ToString();
            if (typeName != null) {
                if (typeSwitchMap == null) {
                    Dictionary<string, int> map = new Dictionary<string, int>(4);
                    map.Add(typeof(int).ToString(), 0);
                    map.Add(typeof(string).ToString(), 1);
                    map.Add(typeof(Gender).ToString(), 2);
                    map.Add(typeof(CharacterRace).ToString(), 3);
                    typeSwitchMap = map;
                }
                int index;
                if (typeSwitchMap.TryGetValue(typeName, out index)) {
                    switch (index) {
                    case 0:
                        val = Convert.ToInt32(table[key]);
                        return;
                    case 1:
                        val = (string)table[key];
                        return;
                    case 2:
                        val = Convert.ToString(table[key]) == "f" ? Gender.female : Gender.male;
                        return;
                    case 3:
                        val = (CharacterRace)Convert.ToInt32(table[key]);
                        return;
                    }
                }
            }
        }
    }

    internal void InitItems() {
        inventory.InitItems();
    }

    /// <summary>
    /// An empty table is ignored. from_vars false means a full user record, so missing currencies,
    /// energy, life, message count and timers are reset to zero. from_vars true means a partial
    /// update that leaves missing values alone, except that mail is cleared and inTutorial and
    /// isTemp become false when their keys are absent. Registered field handlers run before the
    /// local-only fields below.
    /// </summary>
    internal void ApplyUserTable(Dictionary<string, object> table, bool from_vars) {
        if (table.Count == 0) {
            return;
        }
        if (!isReady) {
            pendingTable = table;
            pendingFromVars = from_vars;
            return;
        }
        foreach (KeyValuePair<string, object> pair in table) {
            if (fieldHandlers.ContainsKey(pair.Key)) {
                fieldHandlers[pair.Key](pair.Value, from_vars);
            }
        }
        if (battleSide == BattleSide.self) {
            int timer = 0;
            int timerLength = 0;
            if (table.ContainsKey("mail")) {
                mailAddress = (string)table["mail"];
            } else if (from_vars) {
                mailAddress = string.Empty;
            }
            if (table.ContainsKey("request_num")) {
                // A direct cast, so the server value must be a boxed int or this throws
                // InvalidCastException; the same holds for money2, money3, money4 and
                // tutorial_step below.
                ServerHandler.timeoutSeconds = (int)table["request_num"];
            }
            if (table.ContainsKey("in_tutorial")) {
                inTutorial = (bool)table["in_tutorial"];
            } else if (from_vars) {
                inTutorial = false;
            }
            // Any tutorial_step key forces inTutorial on, overriding the in_tutorial value read
            // just before.
            if (table.ContainsKey("tutorial_step")) {
                inTutorial = true;
            }
            if (table.ContainsKey("is_mail_confirmed")) {
                bool confirmed = Convert.ToBoolean(table["is_mail_confirmed"]);
                if (!confirmed && !mailNoticeShown) {
                    mailNoticeShown = true;
                    string notice = Locale.GetText(1460);
                    notice = notice.Replace("&email", "[c:#feb7b5ff]" + mailAddress);
                    notice = notice.Replace("&date", "[c:#feb7b5ff]123");
                    World.ShowDialog("ib_shr_find", string.Empty, notice, SoundKind.ui_negative);
                }
            }
            if (!table.ContainsKey("is_temp") && from_vars) {
                isTemp = false;
            }
            if (!table.ContainsKey("money1") && !from_vars) {
                SetGold(0);
            }
            int shrooms = 0;
            if (!table.ContainsKey("money3") && !from_vars) {
                SetMoney3(0);
            }
            if (!table.ContainsKey("money4") && !from_vars) {
                SetTokens(0);
            }
            // The stored mushroom count is money2 plus money3. Example: money2 30 and money3 5
            // give 35. In a partial update without money2 the mushrooms are left unchanged even if
            // money3 changed.
            if (table.ContainsKey("money2")) {
                shrooms = (int)table["money2"];
                if (shrooms < 0) {
                    ErrorReportException.SentFormattedMSG("money_2_tmp < 0  ==== " + shrooms, string.Empty);
                }
            }
            if (table.ContainsKey("money3")) {
                SetMoney3((int)table["money3"]);
                if (GetMoney3() < 0) {
                    ErrorReportException.SentFormattedMSG("PlayerMoney3 < 0  ==== " + GetMoney3(), string.Empty);
                }
                shrooms += GetMoney3();
            }
            if (table.ContainsKey("money2") || !from_vars) {
                SetMushrooms(shrooms);
            }
            if (table.ContainsKey("money4")) {
                SetTokens((int)table["money4"]);
            }
            if (!table.ContainsKey("energy") && !from_vars) {
                SetEnergy(0);
            }
            if (!table.ContainsKey("life") && !from_vars) {
                SetHealth(0);
            }
            if (!table.ContainsKey("new_message_count") && !from_vars) {
                SetMessageCount(0);
            }
            // A timer is set only when both its value and length keys are present. In a full
            // record a missing pair resets that timer to 0.
            if (table.ContainsKey("shrooms_cave_timer") && table.ContainsKey("shrooms_cave_timer_length")) {
                timer = Convert.ToInt32(table["shrooms_cave_timer"]);
                timerLength = Convert.ToInt32(table["shrooms_cave_timer_length"]);
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.shrooms_cave_timer, timer, timerLength, null);
            } else if (!from_vars) {
                timer = 0;
                timerLength = 0;
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.shrooms_cave_timer, timer, timerLength, null);
            }
            if (table.ContainsKey("fight_timer") && table.ContainsKey("fight_timer_length")) {
                timer = Convert.ToInt32(table["fight_timer"]);
                timerLength = Convert.ToInt32(table["fight_timer_length"]);
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.fight_timer, timer, timerLength, null);
            } else if (!from_vars) {
                timer = 0;
                timerLength = 0;
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.fight_timer, timer, timerLength, null);
            }
            if (table.ContainsKey("guard_timer") && table.ContainsKey("guard_timer_length")) {
                timer = Convert.ToInt32(table["guard_timer"]);
                timerLength = Convert.ToInt32(table["guard_timer_length"]);
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.guard_timer, timer, timerLength, null);
            } else if (!from_vars) {
                timer = 0;
                timerLength = 0;
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.guard_timer, timer, timerLength, null);
            }
            if (table.ContainsKey("slot_machine_timer") && table.ContainsKey("slot_machine_timer_length")) {
                timer = Convert.ToInt32(table["slot_machine_timer"]);
                timerLength = Convert.ToInt32(table["slot_machine_timer_length"]);
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.slot_timer, timer, timerLength, null);
            } else if (!from_vars) {
                timer = 0;
                timerLength = 0;
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.slot_timer, timer, timerLength, null);
            }
            if (table.ContainsKey("quest_timer") && table.ContainsKey("quest_timer_length")) {
                timer = Convert.ToInt32(table["quest_timer"]);
                timerLength = Convert.ToInt32(table["quest_timer_length"]);
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.quest_timer, timer, timerLength, null);
            } else if (!from_vars) {
                timer = 0;
                timerLength = 0;
                World.Instance.LoaderHandler.SetTimerLocked(TimerKind.quest_timer, timer, timerLength, null);
            }
            if (table.ContainsKey("tutorial_step")) {
                tutorialStep = (int)table["tutorial_step"];
                if (tutorialStep == 25) {
                    tutorialStep = 24;
                }
            }
            if (!userLoaded) {
                userLoaded = true;
            }
            // Partial updates raise userVarsUpdated and full records raise userUpdated, never
            // both.
            if (from_vars) {
                if (userVarsUpdated != null) {
                    userVarsUpdated(null, null);
                }
            } else if (userUpdated != null) {
                userUpdated(null, null);
            }
        }
    }

    internal List<BattleAction> GetCharacterLayers() {
        return BuildCharacterLayers(false);
    }

    /// <summary>
    /// Bone values 1 to 20 become body layers named gender_race_body_bone, with human shortened to
    /// "hum" and the body index padded to two digits. Example: male, human, body 3 gives
    /// "male_hum_03_&lt;bone&gt;". Other bone values become equipment layers only when show_weapon
    /// is set. Every layer starts with the empty texture.
    /// </summary>
    internal List<BattleAction> BuildCharacterLayers(bool show_weapon) {
        List<BattleAction> list = new List<BattleAction>();
        string str = (CurrRace.ToString() == "human") ? "hum" : CurrRace.ToString();
        string str2 = CurrGender.ToString();
        string str3 = GetBodyIndex().ToString();
        str3 = str3.PadLeft(2, '0');
        IEnumerator enumerator = Enum.GetValues(typeof(BoneSlot)).GetEnumerator();
        while (enumerator.MoveNext()) {
            BoneSlot current = (BoneSlot)enumerator.Current;
            if ((((int)current) <= 20) && (((int)current) > 0)) {
                BattleAction item = new BattleAction();
                item.Bone = current;
                item.Texture = World.GetEmptyTexture();
                // Within the body range, the shadow and starhit bones get fixed texture names
                // instead of character-specific ones.
                if (current == BoneSlot.shadow) {
                    item.TextureName = "shadow";
                } else if (current == BoneSlot.starhit) {
                    item.TextureName = "starhit";
                } else {
                    item.TextureName = str2 + "_" + str + "_" + str3 + "_" + current.ToString();
                }
                list.Add(item);
                continue;
            }
            if (show_weapon) {
                BattleAction cd2 = new BattleAction();
                cd2.Bone = current;
                cd2.Texture = World.GetEmptyTexture();
                cd2.TextureName = GetEquipTextureName(current);
                list.Add(cd2);
            }
        }
        return list;
    }

    /// <summary>
    /// Maps equipment bones to equip slot indices. Other bones pass -1 to GetItem. If no item is
    /// found, the texture name is empty.
    /// </summary>
    private string GetEquipTextureName(BoneSlot bt) {
        int num = -1;
        switch (bt) {
            case BoneSlot.Helmet:
                num = 0;
                break;

            case BoneSlot.Weapon:
                num = 3;
                break;

            case BoneSlot.Shield:
                num = 4;
                break;

            case BoneSlot.Armor:
                num = 2;
                break;
        }
        Item aan2 = inventory.GetItem(num, ItemLocation.equip, HolderFilter.equip_holders);
        if (aan2 == null) {
            return string.Empty;
        }
        return World.GetItemTextureName(aan2.itemId, false);
    }

    /// <summary>
    /// Field handler signature; a value that is not a bool throws InvalidCastException.
    /// </summary>
    private void SetActive(object o, bool from_vars) {
        SetIsActive((bool)o);
    }
}
