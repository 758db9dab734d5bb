/*
 * Builds an item from a server table (a string-keyed dictionary) and writes part of it back as
 * JSON text. Each field is read with a default when its key is missing, and holder and location
 * are derived from the kind when the table gives no holder. Merchant offers are told apart by
 * server id 0 and get keys from a counter shared by all items. The name is looked up from locale
 * ids on first use. The icon comes from a cached load whose callback stores the texture and
 * notifies the player's inventory. ToTextListEntry builds the coloured lines that FillDescription
 * wraps in panel markup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using IxtaFen;
using UnityEngine;

// A thing a hero owns or the merchant offers. The server describes it as a table (see the model protocol notes);
// ToJson() gives it back in that form.
public class Item
{
	/// <summary>
	/// Shared by all instances; each merchant offer that first asks GetKey takes the next value, so
	/// keys run m1, m2, … in call order.
	/// </summary>
	private static int localSerial;

	internal int serverId;
	internal string itemId = string.Empty;
	internal ItemKind itemKind;
	internal HolderFilter holderFilter = HolderFilter.bag_holders;
	internal ItemLocation location = ItemLocation.bag;
	/// <summary>
	/// -1 when the table gives no slot.
	/// </summary>
	internal int slot = -1;
	internal int level;
	/// <summary>
	/// Always two entries; GetCost fills both from list[0] and list[1].
	/// </summary>
	internal int[] cost = new int[2];
	internal int[] saleCost = new int[2];
	internal string iconName = string.Empty;
	internal int race;
	internal bool anyRace = true;
	/// <summary>
	/// Recomputed by Initialize from race and the player's current race.
	/// </summary>
	internal bool fitsHero = true;
	internal bool isNew;
	internal Texture2D dragTexture;
	internal Rect dragRect;
	internal Dictionary<SkillType, int> skills = new Dictionary<SkillType, int>();
	internal Dictionary<SkillType, int> skillsPercent = new Dictionary<SkillType, int>();
	internal bool IsBought;
	internal bool FromMerchant;
	internal bool buyAndUse;
	internal SkillType boostType;
	private int nameId;
	private int suffixId;
	private string name = string.Empty;
	private string localKey;
	private Texture2D icon;

	internal Item(Dictionary<string, object> t)
	{
		// A missing id reads as 0, which marks the item as a merchant offer below.
		serverId = GetInt(t, "id");
		// item_id and kind are required: indexing a missing key throws, and an unknown kind name
		// makes Enum.Parse throw.
		itemId = Convert.ToString(t["item_id"]);
		itemKind = (ItemKind)Enum.Parse(typeof(ItemKind), Convert.ToString(t["kind"]));
		if (t.ContainsKey("holder"))
		{
			holderFilter = (HolderFilter)Enum.Parse(typeof(HolderFilter), Convert.ToString(t["holder"]));
		}
		else
		{
			// Without a holder, potions and boosts go to magic holders and everything else to bag
			// holders.
			holderFilter = (itemKind == ItemKind.potions || itemKind == ItemKind.boost) ? HolderFilter.magic_holders : HolderFilter.bag_holders;
		}
		// Only equip holders put the item in equip; magic holders also count as bag.
		location = holderFilter == HolderFilter.equip_holders ? ItemLocation.equip : ItemLocation.bag;
		slot = t.ContainsKey("slot") ? GetInt(t, "slot") : -1;
		level = GetInt(t, "level");
		cost = GetCost(t, "cost");
		saleCost = GetCost(t, "sale_cost");
		// For example, item_id "sword" with no icon gives "icon_sword".
		iconName = t.ContainsKey("icon") ? Convert.ToString(t["icon"]) : "icon_" + itemId;
		race = GetInt(t, "race");
		// A race of 0, which is also the default when the key is missing, means any race.
		anyRace = race == 0;
		nameId = GetInt(t, "name_id");
		suffixId = GetInt(t, "suffix_id");
		if (t.ContainsKey("name"))
		{
			name = Convert.ToString(t["name"]);
		}
		skills = GetSkills(t, "skills");
		skillsPercent = GetSkills(t, "skills_percent");
		if (t.ContainsKey("boost_type"))
		{
			boostType = (SkillType)Enum.Parse(typeof(SkillType), Convert.ToString(t["boost_type"]));
		}
		buyAndUse = t.ContainsKey("buy_and_use") && Convert.ToBoolean(t["buy_and_use"]);
		// is_new sets both IsBought and isNew.
		IsBought = t.ContainsKey("is_new") && Convert.ToBoolean(t["is_new"]);
		isNew = IsBought;
		FromMerchant = serverId == 0;
		InventoryManager.NoteSort(this);
	}

	/// <summary>
	/// kind and Kind read and write the same itemKind; holder and Holder likewise share
	/// holderFilter.
	/// </summary>
	internal ItemKind kind
	{
		get { return itemKind; }
		set { itemKind = value; }
	}

	internal ItemKind Kind
	{
		get { return itemKind; }
		set { itemKind = value; }
	}

	internal HolderFilter holder
	{
		get { return holderFilter; }
		set { holderFilter = value; }
	}

	internal HolderFilter Holder
	{
		get { return holderFilter; }
		set { holderFilter = value; }
	}

	internal int artid
	{
		get { return serverId; }
	}

	// The item's sort (its art name): potions of one sort stack under it.
	internal string Id
	{
		get { return itemId; }
	}

	// "0" for what the merchant still holds; a bought or owned item has its own number.
	internal string SaleId
	{
		get { return serverId.ToString(); }
	}

	internal int[] BuyCost
	{
		get { return cost; }
	}

	internal int[] SellCost
	{
		get { return saleCost; }
	}

	/// <summary>
	/// Helmet, armor and shield count as outfit; potions and every other kind not named fall to
	/// magic.
	/// </summary>
	internal ItemCategory Category
	{
		get
		{
			switch (itemKind)
			{
			case ItemKind.weapon:
				return ItemCategory.weapon;
			case ItemKind.helmet:
			case ItemKind.armor:
			case ItemKind.shield:
				return ItemCategory.outfit;
			case ItemKind.boost:
				return ItemCategory.boost;
			default:
				return ItemCategory.magic;
			}
		}
	}

	// The key that tells this one item from every other, the merchant's unnumbered offers included.
	internal string GetKey()
	{
		// Numbered items use their server id. A merchant offer makes its key once and keeps it for
		// the life of this object.
		if (serverId != 0)
		{
			return serverId.ToString();
		}
		if (localKey == null)
		{
			localKey = "m" + (++localSerial);
		}
		return localKey;
	}

	internal string GetName()
	{
		// A name from the table wins. Otherwise the locale text is built once and stored, e.g.
		// both ids set gives "Name Suffix" joined by a space.
		if (name.Length == 0 && nameId != 0)
		{
			name = Locale.GetText(nameId);
			if (suffixId != 0)
			{
				name += " " + Locale.GetText(suffixId);
			}
		}
		return name;
	}

	// Makes the item ready to be shown: its icon, and whether its race fits the player's hero.
	internal void Initialize()
	{
		// A race-bound item counts as not fitting when there is no world or player.
		fitsHero = race == 0 || (World.Instance != null && World.Instance.Player != null && (int)World.Instance.Player.CurrRace == race);
		GetIcon();
	}

	internal void Refresh()
	{
		// Clearing the cached icon makes GetIcon start a new load.
		icon = null;
		Initialize();
	}

	// The small picture of the item; null until it is loaded.
	internal Texture2D GetIcon()
	{
		if (icon == null)
		{
			// Whatever Load returns is cached; OnIconLoaded overwrites it when the callback fires.
			icon = ResourceCache.Load(iconName, new ResourceCallback(new LoadCallback(OnIconLoaded), null)) as Texture2D;
		}
		return icon;
	}

	private void OnIconLoaded(UnityEngine.Object o, ResourceCallback rc)
	{
		icon = o as Texture2D;
		// The inventory is told only when the result is a Texture2D and a player exists.
		if (icon != null && World.Instance != null && World.Instance.Player != null)
		{
			World.Instance.Player.GetInventory().NoteIconLoaded(this);
		}
	}

	// The picture of the item as the hero wears it.
	internal string GetWornTextureName()
	{
		return World.GetItemTextureName(itemId, false);
	}

	internal void Delete()
	{
		dragTexture = null;
		icon = null;
	}

	// The item's lines in the list of what a hero has.
	internal TextListEntry ToTextListEntry()
	{
		TextListEntry entry = new TextListEntry();
		entry.Name = GetName();
		// Every line starts with the same colour tag; the level line appears only for levels above
		// zero.
		if (level > 0)
		{
			entry.Values.Add("[c:#feb7b5ff]" + level + " " + Locale.GetText(1226));
		}
		foreach (KeyValuePair<SkillType, int> pair in skills)
		{
			entry.Values.Add("[c:#feb7b5ff]+" + pair.Value + " " + World.GetStatLabel(pair.Key));
		}
		foreach (KeyValuePair<SkillType, int> pair in skillsPercent)
		{
			// Percent skills add a % sign, e.g. value 5 gives "+5% " followed by the stat label.
			entry.Values.Add("[c:#feb7b5ff]+" + pair.Value + "% " + World.GetStatLabel(pair.Key));
		}
		return entry;
	}

	// Writes the item's description into an HTML panel; with_cost adds what it costs (or brings, when sold).
	internal void FillDescription(HTMLContent content, bool with_cost, string extra)
	{
		TextListEntry entry = ToTextListEntry();
		// The name and each value line become one row each in a vertical block, which is closed
		// after extra.
		StringBuilder html = new StringBuilder("<v><f><h><f><t font=font_6;text=" + entry.Name + ";><f></h>");
		foreach (string line in entry.Values)
		{
			html.Append("<h><f><t font=font_4;text=" + line + ";><f></h>");
		}
		if (with_cost)
		{
			// Merchant offers show their buy cost; owned items show what selling brings.
			html.Append("<h><f>" + CostFormatter.FormatCost(FromMerchant ? cost : saleCost) + "<f></h>");
		}
		html.Append(extra);
		html.Append("<f></v>");
		content.HtmlText = html.ToString();
	}

	// The item as the shop packets send it.
	internal string ToJson()
	{
		// Only id, item_id, kind, holder, slot and cost are written. Enums are written by name, so
		// the constructor's Enum.Parse can read them back.
		StringBuilder s = new StringBuilder("{");
		s.Append("\"id\":").Append(serverId);
		s.Append(",\"item_id\":\"").Append(itemId).Append('"');
		s.Append(",\"kind\":\"").Append(itemKind).Append('"');
		s.Append(",\"holder\":\"").Append(holderFilter).Append('"');
		s.Append(",\"slot\":").Append(slot);
		s.Append(",\"cost\":[").Append(cost[0]).Append(',').Append(cost[1]).Append(']');
		s.Append('}');
		return s.ToString();
	}

	private static int GetInt(Dictionary<string, object> t, string key)
	{
		return t.ContainsKey(key) ? Convert.ToInt32(t[key]) : 0;
	}

	private static int[] GetCost(Dictionary<string, object> t, string key)
	{
		int[] cost = new int[2];
		if (t.ContainsKey(key))
		{
			// The cost value must be an ArrayList of at least two numbers, or the cast or indexing
			// throws.
			ArrayList list = (ArrayList)t[key];
			cost[0] = Convert.ToInt32(list[0]);
			cost[1] = Convert.ToInt32(list[1]);
		}
		return cost;
	}

	private static Dictionary<SkillType, int> GetSkills(Dictionary<string, object> t, string key)
	{
		Dictionary<SkillType, int> skills = new Dictionary<SkillType, int>();
		if (t.ContainsKey(key))
		{
			// The value must be a nested string-keyed dictionary whose keys are SkillType names.
			foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)t[key])
			{
				skills[(SkillType)Enum.Parse(typeof(SkillType), pair.Key)] = Convert.ToInt32(pair.Value);
			}
		}
		return skills;
	}
}
