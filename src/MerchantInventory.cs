/*
 * Tracks one merchant session's trades so that they can be shown or undone. Bought items, bought
 * consumable counts by id and sold items are kept per instance, while shelf stock is shared by all
 * instances in a static map by category. SellItem cancels a purchase when the item was bought in
 * this session and records a sale otherwise. RollbackMerchant reverses the recorded trades on the
 * player, moving money when asked, and then clears the records. BuildWindowXml turns the same
 * records into a layout string of bought and sold icons.
 */
using System;
using System.Collections.Generic;
using Extensions;
using UnityEngine;

internal partial class MerchantInventory
{
    internal const int DefaultSlotCount = 10;
    internal Item currentItem;
    private List<Item> items;
    /// <summary>
    /// Shared by every instance. Each list may hold null gaps, which FindFreeSlot reuses and which
    /// the loops here skip.
    /// </summary>
    internal static Dictionary<ItemCategory, List<Item>> itemsByCategory = new Dictionary<ItemCategory, List<Item>>();
    internal static List<Item> cachedItems = new List<Item>();
    internal static List<Item> pendingItems = new List<Item>();
    private PlayerData player;
    private EventHandler changeHandler;
    internal static EventHandler StaticChanged;
    /// <summary>
    /// Keyed by GetKey(). If a non-consumable in here is sold back, its purchase is cancelled
    /// instead of being counted as a sale.
    /// </summary>
    private Dictionary<string, Item> boughtItems;
    private Dictionary<string, Item> boughtEquippedItems;
    /// <summary>
    /// Holds items sold this session, keyed by GetKey(). A key already present is reported as a
    /// duplicate and is not added again.
    /// </summary>
    private Dictionary<string, Item> soldItems;
    /// <summary>
    /// Counts per item id. Potions and boosts are counted here rather than stored as items, so
    /// several units of one id share a single entry.
    /// </summary>
    private Dictionary<string, int> boughtConsumables;
    private List<Item> extraItems;
    private PurchaseLedger ledger;
    private static EventHandler sharedHandler = null;
    private EventHandler closeHandler;

    internal MerchantInventory()
    {
        this.items = new List<Item>();
        this.boughtItems = new Dictionary<string, Item>();
        this.boughtEquippedItems = new Dictionary<string, Item>();
        this.soldItems = new Dictionary<string, Item>();
        this.boughtConsumables = new Dictionary<string, int>();
        this.extraItems = new List<Item>();
        this.ledger = new PurchaseLedger();
    }

    /// <summary>
    /// Calls Initialize on every non-null shelf item in every category of the shared map.
    /// </summary>
    internal void InitItems()
    {
        foreach (KeyValuePair<ItemCategory, List<Item>> pair in itemsByCategory)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                if (pair.Value[i] != null)
                {
                    pair.Value[i].Initialize();
                }
            }
        }
    }

    /// <summary>
    /// Handles an item moving from the player to the merchant. A non-null item ends up on a shelf
    /// in every branch, whether the move cancels a purchase, records a sale or hits a duplicate
    /// key.
    /// </summary>
    internal void SellItem(Item it, ItemLocation src)
    {
        if (World.UseDebugLog)
        {
            Debug.LogError(">>>>>>>>>>>.....  Sold Sold Sold" + it.GetKey());
        }
        if (it != null)
        {
            // Consumables are matched by item id because they are counted rather than stored. For
            // example, with two of a potion bought, selling one leaves a count of 1, and selling
            // the second removes the entry.
            if ((it.itemKind == ItemKind.potions) || (it.itemKind == ItemKind.boost))
            {
                if (this.boughtConsumables.ContainsKey(it.itemId))
                {
                    this.boughtConsumables[it.itemId]--;
                    if (this.boughtConsumables[it.itemId] <= 0)
                    {
                        this.boughtConsumables.Remove(it.itemId);
                    }
                    this.ledger.ApplyPurchase(it, false);
                    it.location = ItemLocation.invalid;
                }
                else
                {
                    string inm = it.GetKey();
                    if (World.UseDebugLog)
                    {
                        Debug.LogError(" 111  2." + inm);
                    }
                    // Only an unseen key is recorded as a sale. A repeat key is reported and
                    // ignored, but the item is still shelved below.
                    if (!this.soldItems.ContainsKey(inm))
                    {
                        it.location = src;
                        this.ledger.RecordTrade(it);
                        this.soldItems.Add(inm, it);
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("1 ERROR: merchant: m_Sold duplicate key", "Merchant");
                    }
                }
            }
            else
            {
                string str2 = it.GetKey();
                // Other items are matched by their full key, so only the exact item that was
                // bought cancels its purchase.
                if (this.boughtItems.ContainsKey(str2))
                {
                    if (World.UseDebugLog)
                    {
                        Debug.LogError("1.");
                    }
                    this.boughtItems.Remove(str2);
                    this.ledger.ApplyPurchase(it, false);
                    it.location = ItemLocation.invalid;
                }
                else
                {
                    if (World.UseDebugLog)
                    {
                        Debug.LogError("2.");
                    }
                    if (!this.soldItems.ContainsKey(str2))
                    {
                        it.location = src;
                        this.ledger.RecordTrade(it);
                        this.soldItems.Add(str2, it);
                    }
                    else
                    {
                        ErrorReportException.SentFormattedMSG("2 ERROR: merchant: m_Sold duplicate key", "Merchant");
                    }
                }
            }
            this.PutOnShelf(it);
        }
    }

    /// <summary>
    /// Returns the first null index in the category's list, or appends a null and returns the new
    /// last index. For example, [a, null, b] gives 1, and [a, b] grows to three entries and gives
    /// 2. The category must already be in the map, or the indexer throws.
    /// </summary>
    internal int FindFreeSlot(ItemCategory fltr)
    {
        for (int i = 0; i < itemsByCategory[fltr].Count; i++)
        {
            if (itemsByCategory[fltr][i] == null)
            {
                return i;
            }
        }
        itemsByCategory[fltr].Add(null);
        return (itemsByCategory[fltr].Count - 1);
    }

    /// <summary>
    /// Undoes the session against the current screen's character: bought items leave the inventory,
    /// sold items return to the bag, and saved equipment is put back on. rollbak decides whether
    /// bought items return to the shelf, and rollback_money decides whether gold and mushrooms are
    /// adjusted.
    /// </summary>
    internal void RollbackMerchant(PlayerData m_char, bool rollbak, bool rollback_money)
    {
        this.player = World.GetCurrentScreen().GetCharacter();
        foreach (KeyValuePair<string, Item> pair in this.boughtItems)
        {
            this.player.RemoveFromInventory(pair.Value);
            if (World.UseDebugLog)
            {
                Debug.LogError("1 remove -- " + pair.Value.GetKey());
            }
            if (rollbak)
            {
                if ((pair.Value != null) && rollback_money)
                {
                    // The refund is the item's cost, with index 0 going back to gold and index 1
                    // to mushrooms.
                    this.player.SetGold(this.player.GetGold() + pair.Value.cost[0]);
                    this.player.SetMushrooms(this.player.GetMushrooms() + pair.Value.cost[1]);
                }
                this.PutOnShelf(pair.Value);
            }
        }
        foreach (KeyValuePair<string, Item> pair2 in this.boughtEquippedItems)
        {
            if (World.UseDebugLog)
            {
                Debug.LogError("2 remove -- " + pair2.Value.GetKey());
            }
            this.player.RemoveFromInventory(pair2.Value);
            if (rollbak)
            {
                if ((pair2.Value != null) && rollback_money)
                {
                    this.player.SetGold(this.player.GetGold() + pair2.Value.cost[0]);
                    this.player.SetMushrooms(this.player.GetMushrooms() + pair2.Value.cost[1]);
                }
                this.PutOnShelf(pair2.Value);
            }
        }
        // The set ensures each consumable id is refunded only once, even if it appears several
        // times across the magic and boost shelves. For example, 3 units bought of a potion
        // costing 10 gold return 30 gold.
        HashSet<string> refunded = new HashSet<string>();
        if (itemsByCategory.ContainsKey(ItemCategory.magic))
        {
            foreach (Item m_item in itemsByCategory[ItemCategory.magic])
            {
                if ((m_item != null) && this.boughtConsumables.ContainsKey(m_item.itemId) && rollback_money && refunded.Add(m_item.itemId))
                {
                    this.player.SetGold(this.player.GetGold() + m_item.cost[0] * this.boughtConsumables[m_item.itemId]);
                    this.player.SetMushrooms(this.player.GetMushrooms() + m_item.cost[1] * this.boughtConsumables[m_item.itemId]);
                }
            }
        }
        if (itemsByCategory.ContainsKey(ItemCategory.boost))
        {
            foreach (Item m_item2 in itemsByCategory[ItemCategory.boost])
            {
                if ((m_item2 != null) && this.boughtConsumables.ContainsKey(m_item2.itemId) && rollback_money && refunded.Add(m_item2.itemId))
                {
                    this.player.SetGold(this.player.GetGold() + m_item2.cost[0] * this.boughtConsumables[m_item2.itemId]);
                    this.player.SetMushrooms(this.player.GetMushrooms() + m_item2.cost[1] * this.boughtConsumables[m_item2.itemId]);
                }
            }
        }
        // The counts are handed to the player before the dictionary is cleared, so both take-back
        // calls see the session's totals.
        this.player.TakeBackBagConsumables(this.boughtConsumables);
        this.player.TakeBackEffectConsumables(this.boughtConsumables);
        this.boughtItems.Clear();
        this.boughtConsumables.Clear();
        foreach (KeyValuePair<string, Item> pair3 in this.soldItems)
        {
            this.player.GetInventory().ReturnToBag(pair3.Value);
            this.TakeFromShelf(pair3.Value);
            // A sale is reversed by subtracting its saleCost, with index 0 taken from gold and
            // index 1 from mushrooms.
            if ((pair3.Value != null) && rollback_money)
            {
                this.player.SetGold(this.player.GetGold() - pair3.Value.saleCost[0]);
                this.player.SetMushrooms(this.player.GetMushrooms() - pair3.Value.saleCost[1]);
            }
        }
        this.soldItems.Clear();
        // Saved equipment that is found in the bag is first removed from the bags. Then every
        // saved item is placed in equip.
        List<Item> dwl = this.player.GetSavedEquipment();
        Dictionary<string, Item> dictionary = this.player.GetInventory().GetItemsByKey(ItemLocation.bag, HolderFilter.bag_holders);
        foreach (Item m_item3 in dwl)
        {
            if (dictionary.ContainsKey(m_item3.GetKey()))
            {
                m_item3.holderFilter = HolderFilter.bag_holders;
                this.player.GetInventory().RemoveFromBags(m_item3);
            }
        }
        foreach (Item m_item4 in dwl)
        {
            // The slot index is the kind's numeric value minus one, so a kind valued 3 goes to
            // slot 2.
            this.player.GetInventory().PlaceItem(m_item4, ItemLocation.equip, ((int) m_item4.itemKind) - 1);
        }
    }

    /// <summary>
    /// Fills a layout template by replacing its placeholders with an optional title row, the bought
    /// icons, the sold icons and the trade section. wnd_height is set to the full general height
    /// only when both the bought and sold sides are non-empty; otherwise it is 60, or 70 with
    /// boost.
    /// </summary>
    internal string BuildWindowXml(float wnd_height_general, out int wnd_height, bool boost)
    {
        string format = "<v>\r\n                <f>\r\n            &block0\r\n            &block1\r\n            &block2\r\n            &trade\r\n                <f>\r\n            </v>";
        // num is the height share given to each block. With one side only, it is the general
        // height divided by 60 or 70, so 300 over 60 gives 5. With both sides, it is 1.
        float num = wnd_height_general / (boost ? 70f : 60f);
        if (((this.boughtItems.Count > 0) || (this.boughtConsumables.Count > 0)) && (this.soldItems.Count > 0))
        {
            num = 1f;
            wnd_height = (int)wnd_height_general;
        }
        else
        {
            wnd_height = (int)(boost ? 70f : 60f);
        }
        List<Item> item = new List<Item>();
        // Each bought consumable appears once per counted unit: first potions found on the magic
        // shelf, then boosts found on the boost shelf, both looked up by id.
        if (this.boughtConsumables.Count > 0)
        {
            List<Item> list2 = new List<Item>();
            if (itemsByCategory.ContainsKey(ItemCategory.magic))
            {
                list2 = itemsByCategory[ItemCategory.magic];
            }
            Dictionary<string, Item> dictionary = new Dictionary<string, Item>();
            foreach (Item m_item in list2)
            {
                // The first shelf item with each id serves as that id's icon.
                if (((m_item != null) && (m_item.itemKind == ItemKind.potions)) && !dictionary.ContainsKey(m_item.itemId))
                {
                    dictionary.Add(m_item.itemId, m_item);
                }
            }
            foreach (KeyValuePair<string, int> pair in this.boughtConsumables)
            {
                if (dictionary.ContainsKey(pair.Key))
                {
                    for (int i = 0; i < pair.Value; i++)
                    {
                        item.Add(dictionary[pair.Key]);
                    }
                }
            }
        }
        if (this.boughtConsumables.Count > 0)
        {
            List<Item> list3 = new List<Item>();
            if (itemsByCategory.ContainsKey(ItemCategory.boost))
            {
                list3 = itemsByCategory[ItemCategory.boost];
            }
            Dictionary<string, Item> dictionary2 = new Dictionary<string, Item>();
            foreach (Item m_item2 in list3)
            {
                if (((m_item2 != null) && (m_item2.itemKind == ItemKind.boost)) && !dictionary2.ContainsKey(m_item2.itemId))
                {
                    dictionary2.Add(m_item2.itemId, m_item2);
                }
            }
            foreach (KeyValuePair<string, int> pair2 in this.boughtConsumables)
            {
                if (dictionary2.ContainsKey(pair2.Key))
                {
                    for (int j = 0; j < pair2.Value; j++)
                    {
                        item.Add(dictionary2[pair2.Key]);
                    }
                }
            }
        }
        Item[] array = new Item[this.boughtItems.Count];
        this.boughtItems.Values.CopyTo(array, 0);
        item.AddRange(array);
        List<Item> list4 = new List<Item>();
        Item[] collection = new Item[this.soldItems.Count];
        this.soldItems.Values.CopyTo(collection, 0);
        list4.AddRange(collection);
        string str5 = this.BuildItemBlock(num, item, Locale.GetText(0x3c3));
        string str6 = this.BuildItemBlock(num, list4, Locale.GetText(0x3c2));
        // With boost, the current boost is added to effects before block0 becomes the title row.
        // Without boost, block0 is removed.
        if (boost)
        {
            this.AddCurrentBoostToEffects();
            format = format.Replace("&block0", "<t text=[loc:1498];>");
        }
        else
        {
            format = format.Replace("&block0", string.Empty);
        }
        format = format.Replace("&block1", str5);
        format = format.Replace("&block2", str6);
        return format.Replace("&trade", this.drw(num, "LabelWinBackground"));
    }

    /// <summary>
    /// Returns an empty string for a null or empty list. Otherwise it returns a header row with the
    /// given label and a framed box holding one icon cell per non-null item.
    /// </summary>
    private string BuildItemBlock(float i, List<Item> Data, string str)
    {
        // The box height percent is this base times the height share. For example, 25 times 2
        // gives 50%, and on the small screen type 30 times 2 gives 60%.
        float num = 25f;
        if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
        {
            num = 30f;
        }
        if (Data == null)
        {
            ErrorReportException.SentFormattedMSG("GetFormatFrom Data==null", "Merchant.cs");
            return string.Empty;
        }
        if (Data.Count == 0)
        {
            return string.Empty;
        }
        string str2 = "\r\n        <h>\r\n        <f>\r\n        <v>\r\n        <t font=font_6;text=&loc>\r\n        </v>\r\n        <f>\r\n        </h> \r\n        <h>\r\n        <f>\r\n        <v width=90%;height=" + ((int) (num * i)).ToString() + "%; style  = LabelWinBackGround;>\r\n        <s height=20%;expwidth = true; expheight=true;>\r\n        <v>\r\n        <f>\r\n        <f>\r\n        <h>\r\n        <f>";
        string str3 = str2.Replace("&loc", str);
        string str4 = "<f>\r\n        </h>\r\n        <f>\r\n        </v>\r\n        </s>\r\n        </v>\r\n        <f>\r\n        </h>\r\n        <f>";
        string str5 = "<v width=18%;height=20%;><f><i  width=18%;height=20%;scale=ScaleToFit;src={0};></v>";
        string str6 = str3;
        foreach (Item m_item in Data)
        {
            if (m_item != null)
            {
                str6 = str6 + string.Format(str5, m_item.iconName);
            }
        }
        return (str6 + str4);
    }

    /// <summary>
    /// For magic, returns a new list copied from the shared one, so adding or removing entries
    /// leaves the shelf unchanged. Other categories return the shared list itself, or a new empty
    /// list when the category is absent.
    /// </summary>
    internal List<Item> GetItems(ItemCategory fltr, bool from_cache)
    {
        from_cache = false;
        if (fltr == ItemCategory.magic)
        {
            List<Item> item = new List<Item>();
            if (itemsByCategory.ContainsKey(ItemCategory.magic))
            {
                item.InsertRange(item.Count, itemsByCategory[ItemCategory.magic]);
            }
            return item;
        }
        if (!itemsByCategory.ContainsKey(fltr))
        {
            return new List<Item>();
        }
        return itemsByCategory[fltr];
    }
}
