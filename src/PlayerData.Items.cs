using System;
using System.Collections.Generic;

// The hero's things: where they sit, moving them, and saving their places on the server.
public partial class PlayerData
{
	// Bag and magic bag sizes.
	internal int GetBagSize()
	{
		return bagSize;
	}

	internal int GetMagicSize()
	{
		return magicSize;
	}

	internal List<Item> GetItems(ItemFilter filter)
	{
		return inventory.GetItems(filter);
	}

	internal Item GetItem(int idx, ItemLocation from, HolderFilter filter)
	{
		return inventory.GetItem(idx, from, filter);
	}

	internal Item GetSlotItem(int idx, ItemLocation from, HolderFilter filter)
	{
		return inventory.GetItem(idx, from, filter);
	}

	internal Item GetEquipment(int idx, ItemLocation from, HolderFilter filter)
	{
		return inventory.GetItem(idx, from, filter);
	}

	internal bool IsSlotOccupied(HolderFilter filter, ItemLocation from, int idx)
	{
		return inventory.HasItemAt(filter, from, idx);
	}

	// The first free place of a bag within its size, -1 when it is full.
	internal int FindFreeSlot(HolderFilter filter)
	{
		// The capacity comes from GetHolderCapacity: bag and magic sizes follow the server's
		// bag_size and magic_size, merchant is 10, equip 15, and any other filter gives -1.
		return inventory.FindFreeSlot(GetHolderCapacity(filter), filter);
	}

	internal void AddItemsHandler(EventHandler e)
	{
		inventory.AddItemsHandler(e);
	}

	internal void AddHandler(EventHandler e, ContainerEvent tp)
	{
		inventory.Subscribe(e, tp);
	}

	internal void RemoveHandler(EventHandler e, ContainerEvent tp)
	{
		inventory.Unsubscribe(e, tp);
	}

	// The dragged thing goes to a free place.
	internal void RestoreItem(HolderFilter filter, ItemLocation to, int idx)
	{
		inventory.PlaceItem(InventoryManager.DraggedItem.item, to, idx);
	}

	internal void OccupySlot(HolderFilter filter, ItemLocation to, int idx)
	{
		inventory.PlaceItem(InventoryManager.DraggedItem.item, to, idx);
	}

	internal void MoveToSlot(HolderFilter filter, ItemLocation to, int idx)
	{
		inventory.PlaceItem(InventoryManager.DraggedItem.item, to, idx);
	}

	// The dragged thing goes to a taken place; what was there goes where the dragged one came from.
	internal bool PlaceDraggedItem(ItemLocation to, int idx, HolderFilter filter)
	{
		// The dragged item is read before the swap, so the item placed afterwards is the one that
		// was dragged, whatever the swap leaves in DraggedItem.
		Item dragged = InventoryManager.DraggedItem.item;
		// When the swap is refused, nothing is placed and the caller gets false.
		if (!inventory.SwapWithDragged(to, idx, filter))
		{
			return false;
		}
		inventory.PlaceItem(dragged, to, idx);
		return true;
	}

	internal void EquipDraggedItem(int idx, DraggedItem dragged)
	{
		inventory.SwapEquip(idx, dragged);
	}

	internal void RemoveItem(HolderFilter filter, ItemLocation from, int idx)
	{
		inventory.ClearSlot(filter, from, idx);
	}

	// The hero drinks a potion: its health points come back, and the server is told.
	internal void UsePotion(Item it)
	{
		// A potion without a health skill heals 0. The result is capped at max health: 80 of 100
		// plus 30 gives 100.
		int heal = it.skills.ContainsKey(SkillType.health) ? it.skills[SkillType.health] : 0;
		SetHealth(Math.Min(GetMaxHealth(), GetHealth() + heal));
		// The potion leaves the inventory before the server is told, and UseItems gets no handler,
		// so no callback follows.
		inventory.Remove(it);
		UseItems(null, new List<Item> { it });
	}

	// Takes a thing away from the hero (a purchase called off).
	internal void RemoveFromInventory(Item it)
	{
		inventory.Remove(it);
	}

	// Takes back out of the bags the consumables bought on a visit called off (sort -> count);
	// what is not found there is left in the table for TakeBackEffectConsumables.
	internal void TakeBackBagConsumables(Dictionary<string, int> bought)
	{
		TakeConsumables(bought, false);
	}

	// ... and out of the working effects.
	internal void TakeBackEffectConsumables(Dictionary<string, int> bought)
	{
		TakeConsumables(bought, true);
	}

	private void TakeConsumables(Dictionary<string, int> bought, bool effects)
	{
		List<Item> owned = effects ? inventory.GetActiveEffects() : inventory.GetItems(ItemFilter.all);
		// The keys are copied because the loop body writes bought[key], which would break an
		// enumeration over bought.Keys.
		foreach (string key in new List<string>(bought.Keys))
		{
			foreach (Item it in owned)
			{
				// Removal stops once a sort's count reaches 0. With {"x": 2} and three x owned,
				// two go and the entry ends at 0. The bag pass skips things in the skills holder,
				// and whatever is not found stays in the table for the effects pass.
				if (bought[key] > 0 && it.itemId == key && (effects || it.holderFilter != HolderFilter.skills))
				{
					inventory.Remove(it);
					bought[key]--;
				}
			}
		}
	}

	// What was worn when the places were last saved.
	internal List<Item> GetSavedEquipment()
	{
		return new List<Item>(savedEquip);
	}

	// Notes where every thing sits now: the changes made from here on are what SendItems saves.
	internal void SaveState()
	{
		// Commit runs before the places are read, as in GetMovedItems, so the saved places and the
		// compared places are taken the same way.
		inventory.Commit();
		savedEquip.Clear();
		savedPlaces.Clear();
		// Only equip places 0 to 5 are kept as worn, the same range OnEquipChanged sums bonuses
		// over.
		for (int i = 0; i < 6; i++)
		{
			Item it = inventory.GetItem(i, ItemLocation.equip, HolderFilter.equip_holders);
			if (it != null)
			{
				savedEquip.Add(it);
			}
		}
		foreach (Item it in inventory.GetItems(ItemFilter.all))
		{
			// A place is "holderFilter:slot" under GetKey(). GetMovedItems builds the same string
			// to compare, so the two must change together.
			savedPlaces[it.GetKey()] = it.holderFilter + ":" + it.slot;
		}
	}

	internal void ResetState()
	{
		SaveState();
	}

	internal void CommitItems()
	{
		inventory.Commit();
	}

	// Sends the places of the things moved since SaveState (as the shop's item tables); e is called after.
	internal void SendItems(EventHandler e)
	{
		BuyItemsPacket packet = TakeItemChanges();
		// Nothing moved: e is still called, with null arguments, so callers always get their
		// callback.
		if (packet == null)
		{
			if (e != null)
			{
				e(null, null);
			}
			return;
		}
		ServerHandler.SendPacketWithHandler(packet, e);
	}

	// The shop packet of the changes since SaveState (the merchant's things taken, id 0, and the places of the things
	// moved), made now while the things are as they stand; null when nothing changed.
	internal BuyItemsPacket TakeItemChanges()
	{
		List<Item> moved = GetMovedItems();
		if (moved.Count == 0)
		{
			return null;
		}
		// The state is saved before the packet is sent. A second call returns null until something
		// moves again.
		SaveState();
		return new BuyItemsPacket(moved);
	}

	// Whether things were moved since SaveState.
	internal bool HasItemChanges()
	{
		return GetMovedItems().Count > 0;
	}

	private List<Item> GetMovedItems()
	{
		// Commit is a side effect here, so HasItemChanges commits too.
		inventory.Commit();
		List<Item> moved = new List<Item>();
		foreach (Item it in inventory.GetItems(ItemFilter.all))
		{
			string place;
			// A thing with serverId 0, or with no saved place, always counts as moved. Things
			// removed since SaveState are not listed at all.
			if (it.serverId == 0 || !savedPlaces.TryGetValue(it.GetKey(), out place) || place != it.holderFilter + ":" + it.slot)
			{
				moved.Add(it);
			}
		}
		return moved;
	}

	internal void SaveItems(EventHandler e)
	{
		SendItems(e);
	}

	// Lets go of the pictures of the hero's things.
	internal void ReleaseItemTextures()
	{
		foreach (Item it in inventory.GetItems(ItemFilter.all))
		{
			it.Delete();
		}
	}
}
