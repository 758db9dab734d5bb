using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

partial class MerchantScreen
{
	internal override void Show(bool bShow)
	{
		isPanelVisible = bShow;
	}

	/// <summary>The last picture Init asks for: from now on the screen takes the player's input (Draw skips it while initializing).</summary>
	private void OnBlackSlotLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		blackSlotTexture = (Texture2D)assign;
		isInitialized = false;
	}

	private void OnRedSlotLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		redSlotTexture = (Texture2D)assign;
	}

	/// <summary>The panels: the hero's bag (with the tab's holder), the merchant's shelf and the hero's equipment.</summary>
	private void InitElements()
	{
		actions = new List<BattleAction>();
		Rect bag = layout.DesignRect_Bag.ScreenRect;
		// The bag is five slots across, each a fifth of the width and the full height, so it has
		// one row. A 500x100 bag gives 100x100 slots.
		bagPanel = new SlotListPanel(layout, layout.DesignRect_Bag.Rect, bag, 5, true, true, redSlotTexture,
			new EventHandler(OnBagSlotClick), new EventHandler(OnBagSlotDoubleClick), null, 1, false, ScrollMode.none, new Vector2(bag.width / 5f, bag.height));
		Rect shelf = layout.DesignRect_Merchant.ScreenRect;
		// Shelf slots are a fifth of the width and half the height: two rows of five.
		merchantPanel = new MerchantSlotPanel(layout, layout.DesignRect_Merchant.Rect, shelf, MerchantInventory.DefaultSlotCount, true, true, redSlotTexture,
			new Vector2(shelf.width / 5f, shelf.height / 2f), new EventHandler(OnMerchantSlotClick), new EventHandler(OnMerchantSlotDoubleClick), null, 2, false, true);
		equipSlotsCanvas = new EquipSlotsCanvas();
		equipPanel = new EquipPanel(layout.DesignRect_Equip.ScreenRect, equipSlotsCanvas, null);
		equipPanel.m_OnItemEquipClick = new EventHandler(OnEquipSlotClick);
		equipPanel.m_OnItemEquipDblClick = new EventHandler(OnEquipSlotDoubleClick);
		// Tab 1 shows magic holders, tab 2 skills, and any other value bag holders.
		holderFilter = tabIndex == 1 ? HolderFilter.magic_holders : (tabIndex == 2 ? HolderFilter.skills : HolderFilter.bag_holders);
		layout.WindowEx_1.SetValue(tabIndex);
		UpdateView(false);
	}

	private void OnTabClick(object sender, ElementEventArgs e)
	{
		tabIndex = layout.WindowEx_1.GetValue();
		if (tabIndex == 2)
		{
			InitSkillsTab();
			return;
		}
		holderFilter = tabIndex == 1 ? HolderFilter.magic_holders : HolderFilter.bag_holders;
		RefreshBag();
	}

	/// <summary>The skills tab: the bag shows the effects (boosts) working on the hero.</summary>
	private void InitSkillsTab()
	{
		tabIndex = 2;
		holderFilter = HolderFilter.skills;
		RefreshBag();
	}

	/// <summary>Made ready for the skill-bonus tutorial: the skills tab is shown.</summary>
	internal void ShowSkillsTab()
	{
		layout.WindowEx_1.SetValue(2);
		InitSkillsTab();
	}

	private void OnCategoryClick(object sender, ElementEventArgs e)
	{
		// Values outside 0..3 are clamped; for example, 5 gives category 3.
		itemCategory = (ItemCategory)Mathf.Clamp(layout.WindowEx_2.GetValue(), 0, 3);
		ShowMerchantItems(itemCategory);
	}

	private void OnOutfitClick(object sender, ElementEventArgs e)
	{
		itemCategory = ItemCategory.outfit;
		ShowMerchantItems(itemCategory);
	}

	/// <summary>The outfit button stands over the outfit tab (the tutorial finds it there).</summary>
	private void OnOutfitUpdate(object sender, EventArgs e)
	{
		// The button is placed over entry 1 of the category strip.
		m_ScreenSpecificElements["outfit"].element.Rect = layout.WindowEx_2.GetEntryRect(1);
	}

	private void RefreshBag()
	{
		if (bagPanel != null)
		{
			bagPanel.SetContents(m_Char.GetSlotButtons(holderFilter));
		}
	}

	/// <summary>The screen shows the shelf of the category, the bag, the things worn and the hero's money as they are now.</summary>
	private void UpdateView(bool reload)
	{
		if (reload)
		{
			m_Char.InitItems();
		}
		ShowMerchantItems(itemCategory);
		RefreshBag();
		// Holder kinds 1 to 6 are refreshed one by one through the ItemKind cast.
		for (int i = 1; i <= 6; i++)
		{
			equipPanel.HandleHolderChanged((ItemKind)i);
		}
		UpdateMoney();
	}

	private void Refresh()
	{
		UpdateView(true);
	}

	/// <summary>The money changed: whether the merchant's new goods can be paid for now (else greyed; a press says what is missing).</summary>
	private void UpdateMoney()
	{
		// During the tutorial the button is never greyed.
		layout.ButtonColored_NewItems.m_DisableState = !HasNewItems() && !m_Char.inTutorial;
	}

	/// <summary>Whether the hero can pay for the thing; else the merchant says what is missing (gold or shrooms).</summary>
	private bool CanAfford(Item item)
	{
		// Shelf items cost their buy price and the hero's own items their sell price. Index 0 is
		// checked against gold and 1 against mushrooms, and both must be met.
		int[] cost = item.FromMerchant ? item.BuyCost : item.SellCost;
		if (m_Char.GetGold() >= cost[0] && m_Char.GetMushrooms() >= cost[1])
		{
			return true;
		}
		// When both are short, the gold message is shown.
		ClientTextId text = m_Char.GetGold() < cost[0] ? ClientTextId.DLG_NOT_ENOUGH_GOLD_MERCHANT : ClientTextId.DLG_NOT_ENOUGH_SHROOMS_MERCHANT;
		World.ShowDialog("ib_merch_good", Locale.GetText(ClientTextId.BTN_MERCHANT), Locale.GetText(text).Replace("&item_name", item.GetName()), SoundKind.ui_negative);
		return false;
	}

	/// <summary>The merchant has new goods to offer (the player can pay for a new assortment).</summary>
	private bool HasNewItems()
	{
		ShopNewItemsPrice price = PriceTable.GetPrice(PriceType.shop_new_items_price) as ShopNewItemsPrice;
		return price != null && m_Char.GetGold() >= price.cost_[0] && m_Char.GetMushrooms() >= price.cost_[1];
	}

	/// <summary>New items: the merchant fills his shelves anew (RegenerateShopPacket).</summary>
	private void OnNewItemsClick(object sender, ElementEventArgs e)
	{
		if (!HasNewItems())
		{
			World.ShowDialog("ib_merch_good", Locale.GetText(ClientTextId.BTN_MERCHANT), Locale.GetText(ClientTextId.DLG_NOT_ENOUGH_SHROOMS_MERCHANT).Replace("&item_name", Locale.GetText(ClientTextId.BTN_NEW_ITEMS)), SoundKind.ui_negative);
			return;
		}
		ServerHandler.SendPacketWithHandler(new RegenerateShopPacket(), new EventHandler(MerchantInventory.OnShopItems));
	}

	private void AddToPlayer(Item item)
	{
		m_Char.GetInventory().Add(item);
		playerItems.Add(item);
	}

	private void RemoveFromPlayer(Item item)
	{
		m_Char.GetInventory().Remove(item);
		playerItems.Remove(item);
	}

	/// <summary>The slot becomes the selected one and its item is described.</summary>
	private void SelectSlot(ItemLocation src, int idx)
	{
		selectedSlot = idx;
		// Equipped items are always read through equip_holders; bag items through the current
		// tab's filter.
		Item item = src == ItemLocation.merchant ? merchantInventory.GetItemAt(idx, itemCategory) : m_Char.GetItem(idx, src, src == ItemLocation.equip ? HolderFilter.equip_holders : holderFilter);
		if (item != null)
		{
			item.FillDescription(layout.HTMLContent, true, string.Empty);
		}
		else
		{
			layout.HTMLContent.HtmlText = string.Empty;
		}
	}

	private void OnBagSlotClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		SelectSlot(ItemLocation.bag, idx);
		PickUp(ItemLocation.bag, idx, bagPanel.GetSlotRect(idx));
	}

	private void OnBagSlotDoubleClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		if (PickUp(ItemLocation.bag, idx, bagPanel.GetSlotRect(idx)))
		{
			int slot;
			// If equipping fails and the item is still in hand, it goes back to bag slot idx. The
			// hand is emptied either way.
			if (!EquipItem(out slot, ItemLocation.bag, InventoryManager.DraggedItem, true, true) && InventoryManager.DraggedItem != null)
			{
				m_Char.RestoreItem(holderFilter, ItemLocation.bag, idx);
			}
			InventoryManager.DraggedItem = null;
		}
	}

	private void OnMerchantSlotClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		SelectSlot(ItemLocation.merchant, idx);
		Item item = merchantInventory.GetItemAt(idx, itemCategory);
		Rect rc;
		merchantPanel.TryGetSlotRect(idx, out rc);
		// A shelf click starts a drag only when the hand is empty.
		if (item != null && InventoryManager.DraggedItem == null)
		{
			InventoryManager.DraggedItem = new DraggedItem(item, ItemLocation.merchant, idx, rc);
		}
	}

	private void OnMerchantSlotDoubleClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		Item item = merchantInventory.GetItemAt(idx, itemCategory);
		if (item == null)
		{
			return;
		}
		Rect rc;
		merchantPanel.TryGetSlotRect(idx, out rc);
		InventoryManager.DraggedItem = new DraggedItem(item, ItemLocation.merchant, idx, rc);
		int slot;
		MoveToBag(ItemLocation.merchant, item, true, out slot);
		InventoryManager.DraggedItem = null;
	}

	private void OnEquipSlotClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		SelectSlot(ItemLocation.equip, idx);
		PickUp(ItemLocation.equip, idx, equipPanel.GetSelectedSlotRect());
	}

	private void OnEquipSlotDoubleClick(object sender, EventArgs e)
	{
		int idx = (int)sender;
		if (PickUp(ItemLocation.equip, idx, equipPanel.GetSelectedSlotRect()))
		{
			int slot;
			// PickUp returning true means an item is in hand, so DraggedItem is set here.
			if (!MoveToBag(ItemLocation.equip, InventoryManager.DraggedItem.item, true, out slot) && InventoryManager.DraggedItem != null)
			{
				m_Char.RestoreItem(HolderFilter.equip_holders, ItemLocation.equip, idx);
			}
			InventoryManager.DraggedItem = null;
		}
	}

	/// <summary>The item of a hero's slot goes into the hand.</summary>
	private bool PickUp(ItemLocation src, int idx, Rect rc)
	{
		// Nothing is picked up for a negative index, a locked hero, or a full hand. The result
		// tells whether the hand now holds something.
		if (idx < 0 || m_Char.IsLocked() || InventoryManager.DraggedItem != null)
		{
			return false;
		}
		m_Char.GetInventory().PickUpItem(src == ItemLocation.equip ? HolderFilter.equip_holders : holderFilter, src, idx, rc);
		return InventoryManager.DraggedItem != null;
	}

	/// <summary>The hand lets go: on the shelf the item is sold (or the purchase undone), in the bag or on the hero it is placed, else it goes back.</summary>
	private void DropDraggedItem(bool dbl)
	{
		DraggedItem dragged = InventoryManager.DraggedItem;
		// The position comes from Event.current, so this must run inside a GUI event.
		Vector2 pos = Event.current.mousePosition;
		int idx;
		bool done = false;
		// The shelf is tried first, and only for items from the hero; then the bag, then the
		// equipment.
		if (dragged.origin != ItemLocation.merchant && layout.DesignRect_Merchant.ScreenRect.Contains(pos))
		{
			done = SellDraggedItem(false, out idx);
		}
		else if (bagPanel.ScreenRect.Contains(pos))
		{
			done = MoveToBag(dragged.origin, dragged.item, false, out idx);
		}
		else if (equipPanel.IsPointOverSlots(pos))
		{
			done = EquipItem(out idx, dragged.origin, dragged, false, dbl);
		}
		// Items from the shelf are not restored, because they never left a hero slot.
		if (!done && InventoryManager.DraggedItem != null && dragged.origin != ItemLocation.merchant)
		{
			m_Char.RestoreItem(dragged.origin == ItemLocation.equip ? HolderFilter.equip_holders : holderFilter, dragged.origin, dragged.slotIndex);
		}
		InventoryManager.DraggedItem = null;
		UpdateView(false);
	}

	private void OnBagChanged(object sender, EventArgs e)
	{
		// This only flags a refresh; the view is rebuilt later.
		needsRefresh = true;
	}

	private void OnEquipChanged(object sender, EventArgs e)
	{
		needsRefresh = true;
	}

	private void OnItemsChanged(object sender, EventArgs e)
	{
		playerItems = m_Char.GetItems(ItemFilter.all);
	}

	private void OnMerchantUpdated(object sender, EventArgs e)
	{
		needsRefresh = true;
	}

	private void OnMerchantItemsChanged(object sender, EventArgs e)
	{
		UpdateView(false);
	}

	/// <summary>The camera moved in the village under the merchant: the dragged item goes back.</summary>
	private void OnCameraPosition(object sender, EventArgs e)
	{
		if (InventoryManager.DraggedItem != null && InventoryManager.DraggedItem.origin != ItemLocation.merchant)
		{
			m_Char.RestoreItem(InventoryManager.DraggedItem.origin == ItemLocation.equip ? HolderFilter.equip_holders : holderFilter, InventoryManager.DraggedItem.origin, InventoryManager.DraggedItem.slotIndex);
		}
		// The hand is emptied even when it held a shelf item.
		InventoryManager.DraggedItem = null;
	}

	/// <summary>The bag is full (window 48): only closing it.</summary>
	private bool OnPurchaseDialogResult(object sender, DialogButton bt)
	{
		return true;
	}

	/// <summary>Buy and use a boost: Ok buys it and uses it at once (UseItemsPacket), the visit's purchases settled first (window 83), else it goes back to the shelf.</summary>
	private bool OnBoostDialogResult(object sender, DialogButton bt)
	{
		ItemUseRequest request = sender as ItemUseRequest;
		if (request == null)
		{
			return true;
		}
		// CanAfford shows its own message on failure. The hand is emptied in every case.
		if (bt == DialogButton.Ok && CanAfford(request.Item))
		{
			EventHandler use = delegate
			{
				World.Instance.GameStateHolder.SetLoading("BUY_AND_USE_BOOST", true);
				ServerHandler.SendPacketWithHandler(new UseItemsPacket(new List<Item>() { request.Item }), new EventHandler(OnBoostBought));
			};
			// Unsettled purchases go through the confirm dialog first, and the boost is bought
			// only after that.
			if (merchantInventory.HasChanges())
			{
				ShowConfirmDialog(false, use, true);
			}
			else
			{
				use(null, null);
			}
		}
		InventoryManager.DraggedItem = null;
		return true;
	}

	private void OnBoostBought(object sender, EventArgs e)
	{
		World.Instance.GameStateHolder.SetLoading("BUY_AND_USE_BOOST", false);
		Refresh();
	}

	/// <summary>The purchases of this visit (window 83): Yes pays for them, No takes them back; then the screen closes or goes on.</summary>
	private bool OnRollbackDialogResult(object sender, DialogButton bt)
	{
		if (bt == DialogButton.Yes || bt == DialogButton.Ok)
		{
			World.Instance.GameStateHolder.SetLoading("ApplyTranzaction", true);
			// Items are committed before the merchant's transaction is applied.
			m_Char.CommitItems();
			merchantInventory.ApplyTransaction(m_Char, new EventHandler(OnTransactionApplied));
			return true;
		}
		// Any other answer rolls back and takes the same path as success, which also clears a
		// loading flag that was never set.
		RollbackPurchase(true, true);
		OnTransactionApplied(null, null);
		return true;
	}

	private void OnTransactionApplied(object sender, EventArgs e)
	{
		World.Instance.GameStateHolder.SetLoading("ApplyTranzaction", false);
		merchantInventory.Prepare();
		// Closing by back wins, and closeCallback is left in place.
		if (isClosingByBack || exitOnClose)
		{
			isClosingByBack = false;
			OnBackConfirmed(null, null);
			return;
		}
		if (closeCallback != null)
		{
			// The callback is cleared before it runs, so a close started from within it does not
			// run it again.
			EventHandler callback = closeCallback;
			closeCallback = null;
			callback(null, null);
		}
	}

	private void OnSavedBack(object sender, EventArgs e)
	{
		OnBackConfirmed(sender, e);
	}

	private void OnSavedClose(object sender, EventArgs e)
	{
		if (closeCallback != null)
		{
			EventHandler callback = closeCallback;
			closeCallback = null;
			callback(null, null);
		}
	}

	private void OnBackConfirmed(object sender, EventArgs e)
	{
		World.GoBack();
	}

	/// <summary>After the purchases were settled: on to the screen asked for.</summary>
	private void OnConfirmClosed(object sender, EventArgs e)
	{
		World.ChangeScreen(pendingScreen, new ScreenState2());
	}

	private bool HasEquipChanges()
	{
		return m_Char.HasItemChanges();
	}

	/// <summary>During the tutorial a screen change may come with its windows open.</summary>
	private bool IsDialogAllowed()
	{
		return m_Char.inTutorial;
	}
}
