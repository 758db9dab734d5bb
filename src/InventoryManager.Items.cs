using System.Collections;
using System.Collections.Generic;

// Where a hero's things sit: 6 equip slots (a worn kind's slot is kind - 1), the bag, the magic bag and the
// active effects (holder "skills", at most SlotLimit).
internal partial class InventoryManager
{
	// Sorts of boosts that raise skills by a share (skills_percent) rather than by points.
	private static HashSet<string> percentBoosts = new HashSet<string>();
	/// <summary>
	/// Both sets are static: shared by every inventory, filled as items are built and never
	/// cleared.
	/// </summary>
	private static HashSet<string> boostSorts = new HashSet<string>();
	private System.EventHandler itemsChanged;

	// Takes a sort of thing the server described, to answer IsFlatBoost and IsUsable for it later.
	internal static void NoteSort(Item it)
	{
		if (it.itemKind != ItemKind.boost)
		{
			return;
		}
		boostSorts.Add(it.itemId);
		if (it.skillsPercent.Count > 0)
		{
			percentBoosts.Add(it.itemId);
		}
	}

	// Whether a boost of this sort adds its points as they are.
	internal static bool IsFlatBoost(string key)
	{
		// Any key never noted, boost or not, counts as flat.
		return !percentBoosts.Contains(key);
	}

	// Whether the sort is used (a boost) rather than drunk.
	internal static bool IsUsable(string id)
	{
		return boostSorts.Contains(id);
	}

	// Takes the server's list of the hero's things, each placed by its holder and slot.
	internal void Load(ArrayList list)
	{
		// Everything is emptied before placing, so a thing missing from the list leaves no trace.
		// The active effects get a fresh array of SlotLimit (5) places.
		itemList.Clear();
		itemsById.Clear();
		System.Array.Clear(equipSlots, 0, equipSlots.Length);
		System.Array.Clear(bagSlots, 0, bagSlots.Length);
		System.Array.Clear(magicSlots, 0, magicSlots.Length);
		extraSlots = new Item[SlotLimit];
		foreach (object o in list)
		{
			Item it = new Item((Dictionary<string, object>)o);
			itemList.Add(it);
			// A repeated key replaces the earlier entry here, while both stay in itemList.
			itemsById[it.GetKey()] = it;
			Put(it);
		}
		if (bagChanged != null)
		{
			bagChanged(null, null);
		}
		if (equipChanged != null)
		{
			equipChanged(null, null);
		}
		if (itemsChanged != null)
		{
			itemsChanged(null, null);
		}
	}

	private void Put(Item it)
	{
		// Things of any other holder stay listed but sit in no slot.
		Item[] slots = GetHolderSlots(it.holderFilter);
		if (slots == null)
		{
			return;
		}
		int idx = it.slot;
		// An equip thing without a usable slot goes by its kind: kind value 3 takes slot 2.
		if (it.holderFilter == HolderFilter.equip_holders && (idx < 0 || idx >= slots.Length))
		{
			idx = (int)it.itemKind - 1;
		}
		// A taken or out-of-range place falls back to the first free one. In a full holder the
		// thing is left unplaced and keeps the slot it came with.
		if (idx < 0 || idx >= slots.Length || slots[idx] != null)
		{
			idx = System.Array.IndexOf(slots, null);
		}
		if (idx >= 0)
		{
			slots[idx] = it;
			it.slot = idx;
		}
	}

	private Item[] GetHolderSlots(HolderFilter fltr)
	{
		switch (fltr)
		{
		case HolderFilter.equip_holders:
			return equipSlots;
		case HolderFilter.bag_holders:
			return bagSlots;
		case HolderFilter.magic_holders:
			return magicSlots;
		case HolderFilter.skills:
			return extraSlots;
		default:
			return null;
		}
	}

	// Writes every thing's holder and slot as they stand now, as the server is to keep them.
	internal void Commit()
	{
		foreach (HolderFilter fltr in new HolderFilter[] { HolderFilter.equip_holders, HolderFilter.bag_holders, HolderFilter.magic_holders, HolderFilter.skills })
		{
			Item[] slots = GetHolderSlots(fltr);
			for (int i = 0; slots != null && i < slots.Length; i++)
			{
				if (slots[i] != null)
				{
					slots[i].holderFilter = fltr;
					slots[i].slot = i;
					// Active effects (holder skills) count as in the bag.
					slots[i].location = fltr == HolderFilter.equip_holders ? ItemLocation.equip : ItemLocation.bag;
				}
			}
		}
	}

	// A thing's icon came in: when it is one of the hero's, the bags are drawn anew (their places hold the icons).
	internal void NoteIconLoaded(Item it)
	{
		if (itemList.Contains(it) && bagChanged != null)
		{
			bagChanged(null, null);
		}
	}

	internal void AddItemsHandler(System.EventHandler e)
	{
		itemsChanged += e;
	}

	internal void Unsubscribe(System.EventHandler e, ContainerEvent tp)
	{
		switch (tp)
		{
		case ContainerEvent.ContainsEquipChanged:
			equipChanged -= e;
			break;
		case ContainerEvent.ContainsBagChanged:
			bagChanged -= e;
			break;
		}
	}

	// The active effects.
	internal List<Item> GetActiveEffects()
	{
		List<Item> list = new List<Item>();
		if (extraSlots != null)
		{
			foreach (Item it in extraSlots)
			{
				if (it != null)
				{
					list.Add(it);
				}
			}
		}
		return list;
	}

	// Takes the thing out of the bags.
	internal void RemoveFromBags(Item it)
	{
		// The ordinary bag is searched first; the magic bag only when the thing was not there.
		if (!RemoveItem(bagSlots, it, false))
		{
			RemoveItem(magicSlots, it, false);
		}
	}

	// Gives back a thing that was sold: into a free place of its bag.
	internal void ReturnToBag(Item it)
	{
		if (!itemList.Contains(it))
		{
			itemList.Add(it);
		}
		itemsById[it.GetKey()] = it;
		// Anything but a magic-bag thing goes back to the ordinary bag.
		if (it.holderFilter != HolderFilter.magic_holders)
		{
			it.holderFilter = HolderFilter.bag_holders;
		}
		int idx = FindFreeSlot(playerData.GetHolderCapacity(it.holderFilter), it.holderFilter);
		// With no free place within capacity, the thing stays listed but sits in no slot.
		if (idx != -1)
		{
			PlaceItem(it, ItemLocation.bag, idx);
		}
	}

	// Adds a thing the hero got (bought) to what he has.
	internal void Add(Item it)
	{
		if (!itemList.Contains(it))
		{
			itemList.Add(it);
		}
		itemsById[it.GetKey()] = it;
		if (itemsChanged != null)
		{
			itemsChanged(null, null);
		}
	}

	// Takes a thing away from everything the hero has.
	internal void Remove(Item it)
	{
		itemList.Remove(it);
		itemsById.Remove(it.GetKey());
		// Stops at the first holder that had it. Only taking it off the equip slots raises
		// equipChanged.
		if (!RemoveItem(equipSlots, it, true) && !RemoveItem(bagSlots, it, false) && !RemoveItem(magicSlots, it, false) && extraSlots != null)
		{
			RemoveItem(extraSlots, it, false);
		}
		if (itemsChanged != null)
		{
			itemsChanged(null, null);
		}
	}

	internal void ReleaseSlot(HolderFilter fltr, ItemLocation from, int idx)
	{
		ClearSlot(fltr, from, idx);
	}

	internal bool HasActiveBoost(SkillType kind)
	{
		foreach (Item it in GetActiveEffects())
		{
			if (it.boostType == kind)
			{
				return true;
			}
		}
		return false;
	}

	internal List<IxtaFen.PanelItem> GetBoosts()
	{
		List<IxtaFen.PanelItem> list = new List<IxtaFen.PanelItem>();
		foreach (Item it in GetActiveEffects())
		{
			list.Add(new IxtaFen.PanelItem(it));
		}
		return list;
	}

	internal static void ShowRequirementNotice(ItemCheckResult state, Item it)
	{
		ShowRequirementDialog(state, it);
	}

	internal static void ShowRequirementMessage(ItemCheckResult state, Item it)
	{
		ShowRequirementDialog(state, it);
	}

	// Dialog 108: the hero's health is full, a potion would be wasted.
	internal static void ShowFullHealthNotice()
	{
		ScreenBase.OpenDialogWindow(108);
	}

	internal static void ShowFullHealthMessage()
	{
		ShowFullHealthNotice();
	}

	// Dialog 109: a boost of that kind is working already.
	internal static void ShowBoostActiveNotice()
	{
		ScreenBase.OpenDialogWindow(109);
	}

	// Dialog 110: a boost goes on the hero, not into a slot.
	internal static void ShowBoostTypeNotice()
	{
		ScreenBase.OpenDialogWindow(110);
	}

	internal static void ShowBoostTypeMessage()
	{
		ShowBoostTypeNotice();
	}
}
