internal partial class InventoryManager
{
	internal const int SlotLimit = 5;
	/// <summary>
	/// Six equipment slots, sized in the constructor; a null entry marks an empty slot.
	/// </summary>
	private Item[] equipSlots;
	/// <summary>
	/// Bag and magic arrays both get the slot count passed to the constructor.
	/// </summary>
	private Item[] bagSlots;
	private Item[] magicSlots;
	/// <summary>
	/// The constructor does not allocate this array, and InitArray returns early on a null array.
	/// </summary>
	private Item[] extraSlots;
	/// <summary>
	/// Flat list that GetItems filters and rebuilds.
	/// </summary>
	private System.Collections.Generic.List<Item> itemList;
	private System.Collections.Generic.Dictionary<string,Item> itemsById;
	/// <summary>
	/// Static, so one drag is shared across instances; PickUpItem will not start a new drag while
	/// this is set.
	/// </summary>
	internal static DraggedItem DraggedItem;
	private PlayerData playerData;
	private static System.EventHandler inventoryChanged;
	/// <summary>
	/// Handlers are added through Subscribe. bagChanged covers bag and magic slots, equipChanged
	/// covers equipment slots.
	/// </summary>
	private System.EventHandler bagChanged;
	private System.EventHandler equipChanged;
	
	/// <summary>
	/// count_slots sizes both the bag and magic arrays, while equipment always gets six slots.
	/// </summary>
	internal InventoryManager(int count_slots,PlayerData charInf)
	{
		itemList = new System.Collections.Generic.List<Item>();
		itemsById = new System.Collections.Generic.Dictionary<string,Item>();
		playerData = charInf;
		int equipCount = 6;
		equipSlots = new Item[equipCount];
		bagSlots = new Item[count_slots];
		magicSlots = new Item[count_slots];
	}
	
	/// <summary>
	/// Shows an OK/Back confirmation for using an item, storing the request as the dialog tag so
	/// the callback can read it back. With no current screen, the merchant title is used.
	/// </summary>
	internal static void ShowMerchantDialog(DialogCallback dlg,ItemUseRequest st)
	{
		bool isMerchant = true;
		if (World.GetCurrentScreen() != null)
		{
			isMerchant = World.GetCurrentScreen().ScreenID == ScreenId.merchant;
		}
		DialogRequest request = new DialogRequest();
		request.Title = isMerchant ? "ib_merch_good" : "ib_notice";
		request.sound = SoundKind.ui_pop_up;
		request.Hint = Locale.GetText(1489);
		string useText = IsUsable(st.Item.Id) ? Locale.GetText(1488) : Locale.GetText(ClientTextId.LBL_DRINK);
		// The level color tag goes before the name and after every space, so each word of a
		// multi-word name starts colored.
		string potionText = IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.level) + st.Item.GetName().Replace(" "," " + IxtaFen.ColorPalette.GetColorHTML(PlayerAttribute.level));
		request.Hint = request.Hint.Replace("&use",useText).Replace("&potion",potionText);
		System.Collections.ArrayList buttons = new System.Collections.ArrayList();
		buttons.Add(DialogButton.Ok);
		buttons.Add(DialogButton.Back);
		request.Links = buttons;
		request.Message = Locale.GetText(ClientTextId.LBL_Confirm);
		request.Layout = dlg;
		request.Tag = st;
		World.ShowDialog(request);
	}
	
	/// <summary>
	/// Maps an item to a display column, with one layout for the inventory and another elsewhere; a
	/// boost item is column 1 in the inventory and 3 elsewhere. Weapons, other categories and magic
	/// items of any other kind give 0.
	/// </summary>
	internal static int GetColumnIndex(Item it,bool inventory)
	{
		switch (it.Category)
		{
		case ItemCategory.boost:
			return inventory ? 1 : 3;
		case ItemCategory.outfit:
			return inventory ? 0 : 1;
		case ItemCategory.weapon:
			return 0;
		case ItemCategory.magic:
			switch (it.Kind)
			{
			case ItemKind.potions:
				return inventory ? 1 : 2;
			case ItemKind.boost:
				return inventory ? 1 : 2;
			case ItemKind.amulet:
				return inventory ? 1 : 2;
			case ItemKind.ring:
				return inventory ? 1 : 2;
			}
			break;
		}
		return 0;
	}
	
	/// <summary>
	/// Initializes the items in every allocated slot array first, then each item in itemsById.
	/// </summary>
	internal void InitItems()
	{
		InitArray(equipSlots);
		InitArray(bagSlots);
		InitArray(magicSlots);
		InitArray(extraSlots);
		foreach (var entry in this.itemsById)
		{
			entry.Value.Initialize();
		}
	}
	
	private void InitArray(Item[] arr)
	{
		if (arr == null)
		{
			return;
		}
		for (var i = 0; i < arr.Length; i++)
		{
			if (arr[i] != null)
			{
				arr[i].Initialize();
			}
		}
	}
	
	/// <summary>
	/// Puts the dragged item into an occupied equip slot and swaps the two items' Holder values.
	/// The displaced item goes to the bag slot the drag came from, or, for a merchant item, to the
	/// first free bag slot within capacity. It does nothing for an empty slot or a null drag.
	/// </summary>
	internal void SwapEquip(int idx_equip,DraggedItem item_ex)
	{
		Item current = equipSlots[idx_equip];
		if (current == null || item_ex == null)
		{
			return;
		}
		HolderFilter holder = item_ex.item.Holder;
		item_ex.item.Holder = current.Holder;
		current.Holder = holder;
		equipSlots[idx_equip] = item_ex.item;
		World.PlayFx("ui_shmotka");
		if (item_ex.origin != ItemLocation.merchant)
		{
			bagSlots[item_ex.slotIndex] = current;
		}
		else
		{
			int capacity = playerData.GetHolderCapacity(HolderFilter.bag_holders);
			int freeSlot = FindFreeSlot(capacity,HolderFilter.bag_holders);
			// With no free bag slot, dialog window 16 opens and the Holder swap and equip slot
			// change are undone, so nothing changes and no event fires.
			if (freeSlot == -1)
			{
				ScreenBase.OpenDialogWindow(16);
				current.Holder = item_ex.item.Holder;
				item_ex.item.Holder = holder;
				equipSlots[idx_equip] = current;
				return;
			}
			else
			{
				bagSlots[freeSlot] = current;
			}
		}
		// Events fire only after a completed swap; equipChanged gets the new item as sender and
		// the displaced one in its args.
		ItemEventArgs args = new ItemEventArgs(current);
		if (bagChanged != null)
		{
			bagChanged(null,null);
		}
		if (equipChanged != null)
		{
			equipChanged(item_ex.item,args);
		}
	}
	
	/// <summary>
	/// Returns the first empty index below both the array length and constraint, or -1. With
	/// constraint 3 and slots 0 and 1 filled it returns 2; with 0..2 filled it returns -1. Any
	/// other filter returns -1.
	/// </summary>
	internal int FindFreeSlot(int constraint,HolderFilter fltr)
	{
		switch (fltr)
		{
		case HolderFilter.bag_holders:
			for (var i = 0; i < bagSlots.Length && i < constraint; i++)
			{
				if (bagSlots[i] == null)
				{
					return i;
				}
			}
			break;
		case HolderFilter.magic_holders:
			for (var j = 0; j < bagSlots.Length && j < constraint; j++)
			{
				if (magicSlots[j] == null)
				{
					return j;
				}
			}
			break;
		}
		return -1;
	}
	
	/// <summary>
	/// Unlisted event kinds are ignored; handlers accumulate, so one added twice is called twice.
	/// </summary>
	internal void Subscribe(System.EventHandler e,ContainerEvent tp)
	{
		switch (tp)
		{
		case ContainerEvent.ContainsEquipChanged:
			equipChanged += e;
			break;
		case ContainerEvent.ContainsBagChanged:
			bagChanged += e;
			break;
		}
	}
	
	internal System.Collections.Generic.List<Item> GetItems(ItemFilter state)
	{
		return GetItems(state,false);
	}
	
	/// <summary>
	/// Returns non-null items matching the filter (all, bought, not bought) in list order; with
	/// remove set, the matched items are taken out of itemList.
	/// </summary>
	internal System.Collections.Generic.List<Item> GetItems(ItemFilter state,bool remove)
	{
		System.Collections.Generic.List<Item> result = new System.Collections.Generic.List<Item>();
		// Keyed by original index: every non-null item is added, then removed again if it matched
		// and remove is set.
		System.Collections.Generic.Dictionary<int,Item> kept = new System.Collections.Generic.Dictionary<int,Item>();
		for (var i = 0; i < itemList.Count; i++)
		{
			Item item = itemList[i];
			if (item == null)
			{
				continue;
			}
			kept.Add(i,item);
			switch (state)
			{
			case ItemFilter.all:
				if (remove)
				{
					kept.Remove(i);
				}
				result.Add(item);
				break;
			case ItemFilter.buy:
				if (item.IsBought)
				{
					if (remove)
					{
						kept.Remove(i);
					}
					result.Add(item);
				}
				break;
			case ItemFilter.old:
				if (!item.IsBought)
				{
					if (remove)
					{
						kept.Remove(i);
					}
					result.Add(item);
				}
				break;
			}
		}
		System.Collections.Generic.List<Item> remaining = new System.Collections.Generic.List<Item>();
		foreach (var entry in kept)
		{
			remaining.Add(entry.Value);
		}
		// itemList is replaced even when remove is false, so null entries are always dropped here.
		itemList = remaining;
		return result;
	}
	
	/// <summary>
	/// Copies dest.Length elements, so src must be at least as long as dest.
	/// </summary>
	private void CopyItems(Item[] src,Item[] dest)
	{
		System.Array.Copy(src,dest,dest.Length);
	}
	
	/// <summary>
	/// dest is cleared first, so afterwards it holds exactly src's items in order.
	/// </summary>
	private void CopyItems(System.Collections.Generic.List<Item> src,System.Collections.Generic.List<Item> dest)
	{
		dest.Clear();
		foreach (var item in src)
		{
			dest.Add(item);
		}
	}
	
	/// <summary>
	/// Starts a drag by moving the item out of its slot into DraggedItem, recording origin and
	/// index, and then firing the matching event. It is ignored while a drag is active.
	/// </summary>
	internal void PickUpItem(HolderFilter fltr,ItemLocation from,int idx,UnityEngine.Rect rc)
	{
		if (DraggedItem != null)
		{
			return;
		}
		switch (from)
		{
		case ItemLocation.equip:
			if (idx < equipSlots.Length && equipSlots[idx] != null)
			{
				DraggedItem = new DraggedItem(equipSlots[idx],from,idx,rc);
				equipSlots[idx] = null;
				if (equipChanged != null)
				{
					System.EventArgs args = new ItemEventArgs(DraggedItem.item);
					equipChanged(null,args);
				}
			}
			break;
		case ItemLocation.bag:
			switch (fltr)
			{
			case HolderFilter.bag_holders:
				if (idx < bagSlots.Length && bagSlots[idx] != null)
				{
					DraggedItem = new DraggedItem(bagSlots[idx],from,idx,rc);
					bagSlots[idx] = null;
				}
				break;
			case HolderFilter.magic_holders:
				if (idx < magicSlots.Length && magicSlots[idx] != null)
				{
					DraggedItem = new DraggedItem(magicSlots[idx],from,idx,rc);
					magicSlots[idx] = null;
				}
				break;
			}
			// For the bag location, bagChanged fires even when the slot was empty and no drag
			// started.
			if (bagChanged != null)
			{
				bagChanged(null,null);
			}
			break;
		}
		if (DraggedItem != null)
		{
			// Reads the mouse position from the current IMGUI event, so this must run while a GUI
			// event is being handled.
			DraggedItem.SetPosition(UnityEngine.Event.current.mousePosition);
		}
	}
	
	/// <summary>
	/// Matches by reference, clears the first match and returns true; bagChanged fires on any
	/// match, equipChanged only when bEquip is set. Returns false if the item is not found.
	/// </summary>
	private bool RemoveItem(Item[] arr,Item it,bool bEquip)
	{
		for (var i = 0; i < arr.Length; i++)
		{
			if (object.ReferenceEquals(arr[i],it))
			{
				arr[i] = null;
				if (bagChanged != null)
				{
					bagChanged(null,null);
				}
				if (equipChanged != null && bEquip)
				{
					if (World.UseDebugLog)
					{
						UnityEngine.Debug.LogError("m_ContainsEquipChanged ");
					}
					System.EventArgs args = new ItemEventArgs(it);
					equipChanged(null,args);
				}
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// dic maps potion id to how many to consume. Magic slot indices holding each potion id are
	/// gathered in ascending order, and the first that many are emptied; {"x":2} with x in slots 1,
	/// 3 and 4 clears 1 and 3. Ids with no slots are skipped, and a count must not exceed the slots
	/// found.
	/// </summary>
	internal void ConsumePotions(System.Collections.Generic.Dictionary<string,int> dic)
	{
		System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<int>> potionSlots = new System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<int>>();
		for (var i = 0; i < magicSlots.Length; i++)
		{
			if (magicSlots[i] != null)
			{
				if (magicSlots[i].Kind == ItemKind.potions)
				{
					if (!potionSlots.ContainsKey(magicSlots[i].Id))
					{
						potionSlots.Add(magicSlots[i].Id,new System.Collections.Generic.List<int>());
					}
					potionSlots[magicSlots[i].Id].Add(i);
				}
			}
		}
		foreach (var entry in dic)
		{
			if (potionSlots.ContainsKey(entry.Key))
			{
				for (var j = 0; j < entry.Value; j++)
				{
					magicSlots[potionSlots[entry.Key][j]] = null;
				}
			}
		}
		// A single bagChanged fires after all removals, even if nothing was removed.
		if (bagChanged != null)
		{
			bagChanged(null,null);
		}
	}
	
	/// <summary>
	/// Empties a slot without touching DraggedItem; the equip event carries the dragged item in its
	/// args when a drag is active, otherwise null args.
	/// </summary>
	internal void ClearSlot(HolderFilter fltr,ItemLocation from,int idx)
	{
		switch (from)
		{
		case ItemLocation.equip:
			if (idx < equipSlots.Length)
			{
				equipSlots[idx] = null;
				if (equipChanged != null)
				{
					if (World.UseDebugLog)
					{
						UnityEngine.Debug.Log("Remove Item");
					}
					System.EventArgs args = null;
					if (DraggedItem != null)
					{
						args = new ItemEventArgs(DraggedItem.item);
					}
					equipChanged(null,args);
				}
			}
			break;
		case ItemLocation.bag:
			switch (fltr)
			{
			case HolderFilter.bag_holders:
				if (idx < bagSlots.Length)
				{
					bagSlots[idx] = null;
					if (bagChanged != null)
					{
						bagChanged(bagSlots[idx],null);
					}
				}
				break;
			case HolderFilter.magic_holders:
				if (idx < magicSlots.Length)
				{
					magicSlots[idx] = null;
					if (bagChanged != null)
					{
						bagChanged(magicSlots[idx],null);
					}
				}
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// -1, the no-slot marker, returns false at once, as do indices past the array end and
	/// unmatched location or filter.
	/// </summary>
	internal bool HasItemAt(HolderFilter fltr,ItemLocation from,int idx)
	{
		if (idx == -1)
		{
			return false;
		}
		Item found = null;
		switch (from)
		{
		case ItemLocation.equip:
			if (idx < equipSlots.Length)
			{
				found = equipSlots[idx];
			}
			break;
		case ItemLocation.bag:
			switch (fltr)
			{
			case HolderFilter.bag_holders:
				if (idx < bagSlots.Length)
				{
					found = bagSlots[idx];
				}
				break;
			case HolderFilter.magic_holders:
				if (idx < magicSlots.Length)
				{
					found = magicSlots[idx];
				}
				break;
			}
			break;
		}
		return !object.ReferenceEquals(found,null);
	}
	
	/// <summary>
	/// Gives the target slot's item the drag's origin slot via ReleaseSlot and PlaceItem. A drag
	/// from equipment is refused with false when the kinds differ. Requires an active drag and an
	/// occupied target.
	/// </summary>
	internal bool SwapWithDragged(ItemLocation to,int idx,HolderFilter fltr)
	{
		Item target = this.GetItem(idx,to,fltr);
		ItemLocation origin = DraggedItem.origin;
		int slot = DraggedItem.slotIndex;
		if (origin == ItemLocation.equip && DraggedItem.item.Kind != target.Kind)
		{
			return false;
		}
		this.ReleaseSlot(fltr,to,idx);
		this.PlaceItem(target,origin,slot);
		return true;
	}
	
	/// <summary>
	/// Returns the live arrays themselves, so writes through them change the inventory; other
	/// filters give null.
	/// </summary>
	internal Item[] GetSlots(HolderFilter fltr)
	{
		switch (fltr)
		{
		case HolderFilter.bag_holders:
			return bagSlots;
		case HolderFilter.magic_holders:
			return magicSlots;
		default:
			return null;
		}
	}
	
	/// <summary>
	/// Keys come from GetKey and must be unique within the chosen slots, since Dictionary.Add
	/// throws on a duplicate key.
	/// </summary>
	internal System.Collections.Generic.Dictionary<string,Item> GetItemsByKey(ItemLocation from,HolderFilter filtr)
	{
		System.Collections.Generic.Dictionary<string,Item> result = new System.Collections.Generic.Dictionary<string,Item>();
		switch (from)
		{
		case ItemLocation.equip:
			for (var i = 0; i < equipSlots.Length; i++)
			{
				if (equipSlots[i] != null)
				{
					result.Add(equipSlots[i].GetKey(),equipSlots[i]);
				}
			}
			break;
		case ItemLocation.bag:
			switch (filtr)
			{
			case HolderFilter.bag_holders:
				for (var j = 0; j < bagSlots.Length; j++)
				{
					if (bagSlots[j] != null)
					{
						result.Add(bagSlots[j].GetKey(),bagSlots[j]);
					}
				}
				break;
			case HolderFilter.magic_holders:
				for (var k = 0; k < magicSlots.Length; k++)
				{
					if (magicSlots[k] != null)
					{
						result.Add(magicSlots[k].GetKey(),magicSlots[k]);
					}
				}
				break;
			}
			break;
		}
		return result;
	}
	
	/// <summary>
	/// Returns null for a negative or too-large index, an empty slot, or an unmatched location and
	/// filter.
	/// </summary>
	internal Item GetItem(int idx,ItemLocation from,HolderFilter filtr)
	{
		if (idx < 0)
		{
			return null;
		}
		switch (from)
		{
		case ItemLocation.equip:
			if (idx < equipSlots.Length)
			{
				return equipSlots[idx];
			}
			break;
		case ItemLocation.bag:
			switch (filtr)
			{
			case HolderFilter.bag_holders:
				if (idx < bagSlots.Length)
				{
					return bagSlots[idx];
				}
				break;
			case HolderFilter.magic_holders:
				if (idx < magicSlots.Length)
				{
					return magicSlots[idx];
				}
				break;
			}
			break;
		}
		return null;
	}
	
	/// <summary>
	/// Writes the item into a slot and raises the matching event. Equipment sets Holder to
	/// equip_holders, while in the bag the item's current Holder picks the bag or magic array.
	/// </summary>
	internal void PlaceItem(Item it,ItemLocation to,int idx)
	{
		switch (to)
		{
		case ItemLocation.equip:
			if (idx < equipSlots.Length)
			{
				equipSlots[idx] = it;
				equipSlots[idx].Holder = HolderFilter.equip_holders;
				if (equipChanged != null)
				{
					equipChanged(it,null);
				}
			}
			break;
		case ItemLocation.bag:
			switch (it.Holder)
			{
			case HolderFilter.bag_holders:
				if (idx < bagSlots.Length)
				{
					// -1 passes the length check above, so it is caught here and reported through
					// ErrorReportException instead of being written.
					if (idx != -1)
					{
						bagSlots[idx] = it;
						if (bagChanged != null)
						{
							bagChanged(bagSlots[idx],null);
						}
					}
					else
					{
						if (World.UseDebugLog)
						{
							UnityEngine.Debug.LogError("1. Error: idx == -1 ");
						}
						ErrorReportException.SentFormattedMSG("1. Error: idx == -1","Inventory");
					}
				}
				break;
			case HolderFilter.magic_holders:
				if (idx < magicSlots.Length)
				{
					if (idx != -1)
					{
						magicSlots[idx] = it;
						if (bagChanged != null)
						{
							bagChanged(magicSlots[idx],null);
						}
					}
					else
					{
						ErrorReportException.SentFormattedMSG("2. Error: idx == -1 ","Inventory");
					}
				}
				break;
			case HolderFilter.equip_holders:
				// An item leaving equipment becomes a bag item; idx must already be a valid bag
				// index, as this branch writes it with no checks.
				it.Holder = HolderFilter.bag_holders;
				bagSlots[idx] = it;
				if (bagChanged != null)
				{
					bagChanged(bagSlots[idx],null);
				}
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Opens dialog window 16 with PlayerData's requirement text passed as the HTML parameter
	/// "req".
	/// </summary>
	internal static void ShowRequirementDialog(ItemCheckResult state,Item it)
	{
		DialogOptions traits = new DialogOptions();
		traits.WindowId = 16;
		traits.UseHtmlParams = true;
		traits.HtmlParams = new System.Collections.Generic.Dictionary<string,object>();
		traits.HtmlParams.Add("req",PlayerData.GetRequirementText(state,it));
		ScreenBase.OpenDialog(new DialogController(traits));
	}
}
