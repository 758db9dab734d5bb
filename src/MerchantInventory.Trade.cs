using System;
using System.Collections;
using System.Collections.Generic;

// The merchant's shelves (by category, shared by every visit) and what the player bought and sold on this visit.
internal partial class MerchantInventory
{
	// Takes the server's "merchant" table: {"items": [item tables]}; each goes on the shelf of its category
	// (its holder stays the bag it goes into when bought).
	internal static void OnShopItems(object sender, EventArgs e)
	{
		// Anything that is not a table with "items" leaves the shelves as they are, but listeners
		// are still notified.
		Dictionary<string, object> table = sender as Dictionary<string, object>;
		if (table != null && table.ContainsKey("items"))
		{
			// A new answer replaces the shelves; it is not merged with them.
			itemsByCategory.Clear();
			cachedItems.Clear();
			foreach (object o in (ArrayList)table["items"])
			{
				Item it = new Item((Dictionary<string, object>)o);
				it.location = ItemLocation.merchant;
				it.FromMerchant = true;
				if (!itemsByCategory.ContainsKey(it.Category))
				{
					itemsByCategory.Add(it.Category, new List<Item>());
				}
				itemsByCategory[it.Category].Add(it);
				cachedItems.Add(it);
			}
		}
		if (StaticChanged != null)
		{
			StaticChanged(null, null);
		}
		// The handler is cleared before it is called, so a new request made inside it keeps its
		// own handler.
		if (sharedHandler != null)
		{
			EventHandler handler = sharedHandler;
			sharedHandler = null;
			handler(sender, e);
		}
	}

	// Asks the server for the merchant's goods; the handler is called once they are on the shelves.
	internal static void RequestShopItems(EventHandler handler)
	{
		// Only one handler waits at a time; a second request before the answer replaces the first
		// handler.
		sharedHandler = handler;
		ServerHandler.SendPacketWithHandler(new ShopItemsPacket(), new EventHandler(OnShopItems));
	}

	internal static void AddUpdateHandler(EventHandler e)
	{
		StaticChanged += e;
	}

	internal static void RemoveUpdateHandler(EventHandler e)
	{
		StaticChanged -= e;
	}

	// Lets go of the pictures of the goods; with forget, of the goods kept aside too.
	internal static void ReleaseResources(bool pictures, bool forget)
	{
		if (pictures)
		{
			foreach (Item it in cachedItems)
			{
				it.Delete();
			}
		}
		if (forget)
		{
			pendingItems.Clear();
		}
	}

	// Starts a visit: nothing bought or sold yet.
	internal void Prepare()
	{
		boughtItems.Clear();
		boughtEquippedItems.Clear();
		soldItems.Clear();
		boughtConsumables.Clear();
		extraItems.Clear();
		ledger = new PurchaseLedger();
		currentItem = null;
		player = World.Instance.Player;
	}

	/// <summary>
	/// The ledger and currentItem are kept; Prepare renews them.
	/// </summary>
	internal void Release()
	{
		changeHandler = null;
		closeHandler = null;
		boughtItems.Clear();
		boughtEquippedItems.Clear();
		soldItems.Clear();
		boughtConsumables.Clear();
		extraItems.Clear();
	}

	internal void SetChangedHandler(EventHandler e)
	{
		changeHandler = e;
	}

	internal Item GetItemAt(int slot, ItemCategory fltr)
	{
		// Unknown category or out-of-range slot gives null. A slot inside the range may also be
		// null where a thing was taken.
		if (!itemsByCategory.ContainsKey(fltr) || slot < 0 || slot >= itemsByCategory[fltr].Count)
		{
			return null;
		}
		return itemsByCategory[fltr][slot];
	}

	internal bool HasChanges()
	{
		return boughtItems.Count > 0 || boughtEquippedItems.Count > 0 || boughtConsumables.Count > 0 || soldItems.Count > 0 || extraItems.Count > 0;
	}

	internal bool IsPurchased(Item it)
	{
		return ledger.IsPurchased(it);
	}

	internal bool IsSoldItem(Item it)
	{
		return soldItems.ContainsKey(it.GetKey());
	}

	// The player takes a thing off the shelf: bought, or a sale of this visit taken back.
	internal void BuyItem(Item it, ItemLocation src)
	{
		currentItem = it;
		// Buying back something sold on this visit only undoes the sale; it is not counted as a
		// purchase.
		if (IsSoldItem(it))
		{
			RemoveSoldItem(it);
			return;
		}
		TakeFromShelf(it);
		ledger.RecordTrade(it);
		if (it.itemKind == ItemKind.potions || it.itemKind == ItemKind.boost)
		{
			// Potions and boosts are counted per itemId. Other things are kept per key, and the
			// same key overwrites.
			boughtConsumables[it.itemId] = boughtConsumables.ContainsKey(it.itemId) ? boughtConsumables[it.itemId] + 1 : 1;
		}
		else
		{
			boughtItems[it.GetKey()] = it;
		}
		if (changeHandler != null)
		{
			changeHandler(it, null);
		}
	}

	// A purchase of this visit is called off.
	internal void RemovePurchase(Item it)
	{
		if (it.itemKind == ItemKind.potions || it.itemKind == ItemKind.boost)
		{
			// Decrements the count and drops the entry when it reaches zero.
			if (boughtConsumables.ContainsKey(it.itemId) && --boughtConsumables[it.itemId] <= 0)
			{
				boughtConsumables.Remove(it.itemId);
			}
		}
		else
		{
			boughtItems.Remove(it.GetKey());
			boughtEquippedItems.Remove(it.GetKey());
		}
		ledger.ApplyPurchase(it, false);
	}

	// A sale of this visit is called off: the thing leaves the shelf again.
	internal void RemoveSoldItem(Item it)
	{
		soldItems.Remove(it.GetKey());
		ledger.ApplyPurchase(it, true);
		TakeFromShelf(it);
	}

	internal void ReturnItem(Item it)
	{
		PutOnShelf(it);
	}

	// Puts a thing (back) on the merchant's shelf.
	private void PutOnShelf(Item it)
	{
		if (it == null)
		{
			return;
		}
		it.location = ItemLocation.merchant;
		if (!itemsByCategory.ContainsKey(it.Category))
		{
			itemsByCategory.Add(it.Category, new List<Item>());
		}
		List<Item> shelf = itemsByCategory[it.Category];
		if (!shelf.Contains(it))
		{
			// A thing already on the shelf is never added twice. Otherwise it takes the first
			// empty place, or a new one at the end.
			shelf[FindFreeSlot(it.Category)] = it;
		}
		if (changeHandler != null)
		{
			changeHandler(it, null);
		}
	}

	// Takes a thing off the merchant's shelf.
	private void TakeFromShelf(Item it)
	{
		if (it != null && itemsByCategory.ContainsKey(it.Category))
		{
			List<Item> shelf = itemsByCategory[it.Category];
			int idx = shelf.IndexOf(it);
			if (idx >= 0)
			{
				// The place is emptied rather than removed, so the other things keep their slot
				// numbers.
				shelf[idx] = null;
			}
		}
	}

	// Settles the visit with the server: the things sold go first (SalePacket, shop/sale/: it frees their places),
	// then the things taken from the shelves and the places of the things moved (BuyItemsPacket, shop/buy/, made
	// before the sale's answer reloads the hero's things); e is called once the answers are in.
	internal void ApplyTransaction(PlayerData hero, EventHandler e)
	{
		closeHandler = e;
		// Copied now, before the answers can change soldItems.
		List<Item> sold = new List<Item>(soldItems.Values);
		BuyItemsPacket buy = hero.TakeItemChanges();
		EventHandler afterSale = delegate
		{
			if (buy != null)
			{
				ServerHandler.SendPacketWithHandler(buy, new EventHandler(OnTransactionDone));
			}
			else
			{
				OnTransactionDone(null, null);
			}
		};
		if (sold.Count > 0)
		{
			ServerHandler.SendPacketWithHandler(new SalePacket(sold), afterSale);
		}
		else
		{
			afterSale(null, null);
		}
	}

	private void OnTransactionDone(object sender, EventArgs e)
	{
		// Cleared before the call, so each transaction's handler runs once.
		EventHandler handler = closeHandler;
		closeHandler = null;
		if (handler != null)
		{
			handler(sender, e);
		}
	}

	// The boost being bought goes on the hero at once (bought and used).
	private void AddCurrentBoostToEffects()
	{
		// Each boost is added once.
		if (currentItem != null && currentItem.itemKind == ItemKind.boost && !extraItems.Contains(currentItem))
		{
			extraItems.Add(currentItem);
		}
	}

	// The money line of the trade window.
	private string drw(float coeff, string style)
	{
		return ledger.BuildTableHtml(coeff, style);
	}
}
