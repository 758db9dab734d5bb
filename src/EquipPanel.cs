/*
 * Manages the six equipment slots of an inventory screen and decides what happens when a dragged
 * item is dropped on them. The constructor wires each slot button on the given canvas to the click
 * handlers. It also records the button's slot index and the player's item in that slot, and loads
 * its icon. The click handlers only forward a slot index to the public event fields.
 * ProcessItemDrop checks usability and then consumes a potion, opens a merchant dialog for a
 * boost, or equips the item through the player data, reporting the outcome as a PlacementResult.
 */
using IxtaFen;
using System;
using System.Collections.Generic;
using UnityEngine;

internal partial class EquipPanel
{
	/// <summary>
	/// Shared by every panel. The first constructor that finds it null loads it, and Delete on any
	/// panel unloads it and sets it back to null.
	/// </summary>
	internal static Texture2D RedSlotTexture;

	private EquipSlotsCanvas canvas;

	private DesignLabelEquip[] equipSlots;

	private PlayerData player;

	internal bool isEnabled;

	public EventHandler m_ChangeSelectedSlot;

	public EventHandler m_OnItemEquipClick;

	public EventHandler m_OnItemEquipDblClick;

	private DoubleClickInfo doubleClickInfo;

	private PanelBoost panelBoost;

	/// <summary>
	/// Selected slot, where -1 means none; GetSelectedSlotRect then returns an empty Rect.
	/// </summary>
	private int selectedIndex = -1;

	/// <summary>
	/// Cache for GetSelectionRect, holding the last slot index asked for and the rectangle computed
	/// for it.
	/// </summary>
	private LastSlot lastSlot = new LastSlot();

	private EquipPanel()
	{
		this.isEnabled = true;
		this.selectedIndex = -1;
		this.lastSlot = new LastSlot();
	}

	internal EquipPanel(Rect rc, EquipSlotsCanvas slots, PanelBoost panelboost)
	{
		this.isEnabled = true;
		this.selectedIndex = -1;
		this.lastSlot = new LastSlot();
		if (EquipPanel.RedSlotTexture == null)
		{
			ResourceCallback info = new ResourceCallback(new LoadCallback(OnRedSlotLoaded), null);
			EquipPanel.RedSlotTexture = (Texture2D)ResourceCache.Load("sl_red", info);
		}
		this.player = GameObject.Find("world").GetComponent<World>().Player;
		this.canvas = slots;
		this.canvas.Rect = rc;
		this.panelBoost = panelboost;
		// The potions area gets single clicks only; the six equipment buttons also get
		// double-click handlers below.
		this.canvas.ToggleButton_weapon.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_helmet.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_shield.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_armor.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_ring.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_amulet.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.DesignRect_potions.ClickEvent = new ElementBase.ClickEventDelegate(this.ItemEquipClick);
		this.canvas.ToggleButton_weapon.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		this.canvas.ToggleButton_helmet.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		this.canvas.ToggleButton_shield.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		this.canvas.ToggleButton_armor.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		this.canvas.ToggleButton_ring.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		this.canvas.ToggleButton_amulet.m_EventDoubleclick = new ElementBase.ClickEventDelegate(this.ItemDblEquipClick);
		int num = 6;
		this.equipSlots = new DesignLabelEquip[num];
		for (int i = 0; i < num; i++)
		{
			this.equipSlots[i] = new DesignLabelEquip();
		}
		// Slot indices are fixed: helmet 0, amulet 1, armor 2, weapon 3, shield 4, ring 5.
		// ProcessItemDrop, CheckSlotRequirement and HandleHolderChanged address a slot as the
		// ItemKind value minus one, so these indices must stay in step with ItemKind.
		int num2 = 3;
		this.equipSlots[num2].button = this.canvas.ToggleButton_weapon;
		this.canvas.ToggleButton_weapon.m_EquipIndex = num2;
		// A null m_HolderID marks an empty slot. The click handlers then ignore the button, and a
		// drop moves the item straight in.
		this.canvas.ToggleButton_weapon.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info2 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_weapon);
		this.canvas.ToggleButton_weapon.m_Icon = (Texture2D)ResourceCache.Load("icon_weapon", info2);
		num2 = 4;
		this.equipSlots[num2].button = this.canvas.ToggleButton_shield;
		this.canvas.ToggleButton_shield.m_EquipIndex = num2;
		this.canvas.ToggleButton_shield.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info3 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_shield);
		this.canvas.ToggleButton_shield.m_Icon = (Texture2D)ResourceCache.Load("icon_defence", info3);
		num2 = 0;
		this.equipSlots[num2].button = this.canvas.ToggleButton_helmet;
		this.canvas.ToggleButton_helmet.m_EquipIndex = num2;
		this.canvas.ToggleButton_helmet.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info4 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_helmet);
		this.canvas.ToggleButton_helmet.m_Icon = (Texture2D)ResourceCache.Load("icon_helmet", info4);
		num2 = 2;
		this.equipSlots[num2].button = this.canvas.ToggleButton_armor;
		this.canvas.ToggleButton_armor.m_EquipIndex = num2;
		this.canvas.ToggleButton_armor.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info5 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_armor);
		this.canvas.ToggleButton_armor.m_Icon = (Texture2D)ResourceCache.Load("icon_armor", info5);
		num2 = 1;
		this.equipSlots[num2].button = this.canvas.ToggleButton_amulet;
		this.canvas.ToggleButton_amulet.m_EquipIndex = num2;
		this.canvas.ToggleButton_amulet.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info6 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_amulet);
		this.canvas.ToggleButton_amulet.m_Icon = (Texture2D)ResourceCache.Load("icon_amulet", info6);
		num2 = 5;
		this.equipSlots[num2].button = this.canvas.ToggleButton_ring;
		this.canvas.ToggleButton_ring.m_EquipIndex = num2;
		this.canvas.ToggleButton_ring.m_HolderID = this.player.GetSlotItem(num2, ItemLocation.equip, HolderFilter.bag_holders);
		ResourceCallback info7 = new ResourceCallback(new LoadCallback(OnSlotIconLoaded), this.canvas.ToggleButton_ring);
		this.canvas.ToggleButton_ring.m_Icon = (Texture2D)ResourceCache.Load("icon_ring", info7);
	}

	/// <summary>
	/// RedSlotTexture is static, so this also clears it for any other panel still alive.
	/// </summary>
	internal void Delete()
	{
		Resources.UnloadAsset(EquipPanel.RedSlotTexture);
		EquipPanel.RedSlotTexture = null;
		this.player = null;
		if (this.canvas != null)
		{
			this.canvas.Delete();
		}
		this.canvas = null;
		if (this.equipSlots != null && this.equipSlots.Length > 0)
		{
			for (int i = 0; i < this.equipSlots.Length; i++)
			{
				// Every slot button is deleted here along with its entry.
				this.equipSlots[i].button.Delete();
				this.equipSlots[i].button = null;
				this.equipSlots[i] = null;
			}
			this.equipSlots = null;
		}
	}

	internal int SelectedIndex()
	{
		return this.selectedIndex;
	}

	public void ItemDblEquipClick(object sender, ElementEventArgs e)
	{
		ToggleButton2 button = (ToggleButton2)sender;
		// The click does nothing on an empty slot or when no one subscribes. Subscribers receive
		// the slot index as sender, not the button.
		if (button != null && button.m_HolderID != null && this.m_OnItemEquipDblClick != null)
		{
			this.m_OnItemEquipDblClick(button.m_EquipIndex, e);
		}
	}

	internal bool IsPointOverSlots(Vector2 pos)
	{
		return this.canvas.DesignRect.ScreenRect.Contains(pos);
	}

	public void ItemEquipClick(object sender, ElementEventArgs e)
	{
		ToggleButton2 button = (ToggleButton2)sender;
		if (button != null && button.m_HolderID != null && this.m_OnItemEquipClick != null)
		{
			this.m_OnItemEquipClick(button.m_EquipIndex, e);
		}
	}

	internal void HandleItemAdded(Item it)
	{
	}

	internal void HandleHolderChanged(ItemKind hldr)
	{
		// The slot is the ItemKind value minus one, so a change to the kind with value 4 refreshes
		// slot 3 (weapon) from the player's data.
		this.equipSlots[(int)hldr - 1].button.m_HolderID = this.player.GetSlotItem((int)hldr - 1, ItemLocation.equip, HolderFilter.bag_holders);
	}

	internal Rect GetSelectedSlotRect()
	{
		if (this.selectedIndex != -1)
		{
			return this.equipSlots[this.selectedIndex].button.ScreenRect;
		}
		return default(Rect);
	}

	internal Rect GetSelectionRect(int SelEquip, Texture2D m_SelectedSlot)
	{
		// Returns the cached rectangle when the same slot is asked for again; the rectangle is
		// recomputed only when the slot index changes.
		if (this.lastSlot.slot == SelEquip)
		{
			return this.lastSlot.rc_pos;
		}
		Vector2 vector = new Vector2(this.equipSlots[SelEquip].button.ScreenRect.x + this.equipSlots[SelEquip].button.ScreenRect.width / 2f, this.equipSlots[SelEquip].button.ScreenRect.y + this.equipSlots[SelEquip].button.ScreenRect.height / 2f);
		// Centres the texture on the button, scaled by World.ScaleCoeff. A button at x 100 with
		// width 40 has centre 120, so a 64-pixel texture at scale 1.5 gets width 96 and x 72.
		Rect rect = new Rect(vector.x - m_SelectedSlot.width * World.ScaleCoeff.x / 2f, vector.y - m_SelectedSlot.height * World.ScaleCoeff.y / 2f, m_SelectedSlot.width * World.ScaleCoeff.x, m_SelectedSlot.height * World.ScaleCoeff.y);
		this.lastSlot.rc_pos = rect;
		this.lastSlot.slot = SelEquip;
		return rect;
	}

	private ItemCheckResult CheckSlotRequirement(int idx, Item it)
	{
		ItemCheckResult result = this.player.CheckItemUsable(it);
		if (result == ItemCheckResult.possible)
		{
			// A usable item still gets placeholder instead of possible unless idx is its own slot,
			// its kind minus one.
			if (idx == (int)(it.kind - 1))
			{
				return ItemCheckResult.possible;
			}
			return ItemCheckResult.placeholder;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// idx receives the slot the item went to, or -1 when nothing was equipped, including every
	/// potion and boost outcome. The drop point comes from Event.current's mouse position, so this
	/// reads the current IMGUI event.
	/// </summary>
	internal PlacementResult ProcessItemDrop(DraggedItem itex, ItemLocation src, out int idx, bool ToEquip, bool bPotionsDoubleClick)
	{
		// Equipment whose kind minus one lies past the six slots fails at once. Potions and boosts
		// skip this check because they never take a slot.
		if (itex.item.kind != ItemKind.potions && itex.item.kind != ItemKind.boost && this.equipSlots.Length <= (int)itex.item.kind - 1)
		{
			idx = -1;
			return PlacementResult.fail;
		}
		bool flag = false;
		Vector2 vector = Event.current.mousePosition;
		if (ToEquip || this.canvas.DesignRect_potions.ScreenRect.Contains(vector))
		{
			ItemCheckResult result = this.player.CheckItemUsable(itex.item);
			if (result != ItemCheckResult.possible)
			{
				InventoryManager.ShowRequirementNotice(result, itex.item);
				idx = -1;
				return PlacementResult.requirement;
			}
			if (itex.item.kind == ItemKind.potions)
			{
				// A potion that arrives with bPotionsDoubleClick set is rejected here without
				// being used.
				if (bPotionsDoubleClick)
				{
					if (World.UseDebugLog)
					{
						Debug.Log("bPotionsDoubleClick");
					}
					idx = -1;
					return PlacementResult.fail;
				}
				// Potions are refused at full health, checked by exact equality with the maximum.
				if (this.player.GetHealth() == this.player.GetMaxHealth())
				{
					idx = -1;
					return PlacementResult.full_health;
				}
				idx = -1;
				this.player.UsePotion(itex.item);
				// The source slot is read from InventoryManager.DraggedItem rather than from itex,
				// and the drag is cleared afterwards.
				this.player.RemoveItem(itex.item.holder, src, InventoryManager.DraggedItem.slotIndex);
				InventoryManager.DraggedItem.item = null;
				InventoryManager.DraggedItem = null;
				return PlacementResult.success;
			}
			else
			{
				if (itex.item.kind == ItemKind.boost)
				{
					// Beyond the active-boost check, a buy-and-use boost is not handled here; the
					// result tells the caller which path applies.
					if (itex.item.buyAndUse)
					{
						if (World.UseDebugLog)
						{
							Debug.LogError(">>>>>>  Buy and Use");
						}
						if (this.player.GetInventory().HasActiveBoost(itex.item.boostType))
						{
							InventoryManager.ShowBoostActiveNotice();
							idx = -1;
							return PlacementResult.boost_type;
						}
						idx = -1;
						return PlacementResult.boost_buy_and_use;
					}
					else
					{
						if (World.UseDebugLog)
						{
							Debug.LogError(">>>>>>  Use Use Use");
						}
						itex.visible = false;
						if (this.player.GetInventory().HasActiveBoost(itex.item.boostType))
						{
							InventoryManager.ShowBoostActiveNotice();
							idx = -1;
							return PlacementResult.boost_type;
						}
						// The use request keeps the dragged item as its Owner. Success here means
						// the merchant dialog was opened with this request; nothing is sent from
						// this method.
						ItemUseRequest request = new ItemUseRequest(itex.item, true);
						request.Owner = itex;
						InventoryManager.ShowMerchantDialog(new DialogCallback(OnBoostDialogClosed), request);
						idx = -1;
						return PlacementResult.success;
					}
				}
				else
				{
					// Equipment dropped with ToEquip or over the potions area is redirected: the
					// drop point becomes the centre of its own slot, so the loop below targets
					// that slot.
					if (this.equipSlots.Length > (int)itex.item.kind - 1)
					{
						flag = true;
						Rect screenRect = this.equipSlots[(int)(itex.item.kind - 1)].button.ScreenRect;
						vector = new Vector2(screenRect.x + screenRect.width / 2f, screenRect.y + screenRect.height / 2f);
					}
				}
			}
		}
		// While a modal is open, only the redirected drops above get through; any other drop
		// returns tutorial.
		if (World.IsModalOpen && !flag)
		{
			idx = -1;
			return PlacementResult.tutorial;
		}
		for (int i = 0; i < this.equipSlots.Length; i++)
		{
			if (this.equipSlots[i].button.ScreenRect.Contains(vector))
			{
				ItemCheckResult result2 = this.CheckSlotRequirement(i, itex.item);
				if (result2 != ItemCheckResult.possible)
				{
					// Under a modal no notice is shown, but the result is still requirement.
					if (!World.IsModalOpen)
					{
						InventoryManager.ShowRequirementNotice(result2, itex.item);
					}
					idx = -1;
					return PlacementResult.requirement;
				}
				// An empty slot takes the item by a plain move from its holder.
				if (this.equipSlots[i].button.m_HolderID == null)
				{
					this.player.MoveToSlot(itex.item.holder, ItemLocation.equip, i);
					idx = i;
					return PlacementResult.success;
				}
				// An occupied slot is a swap. An item coming from the bag needs a free bag slot.
				// An item already in equipment uses its own slot index, which is never -1 for a
				// kind of 1 or more.
				int num = -1;
				if (itex.item.holder != HolderFilter.equip_holders)
				{
					num = this.player.FindFreeSlot(HolderFilter.bag_holders);
				}
				else
				{
					num = (int)itex.item.kind - 1;
				}
				if (World.UseDebugLog)
				{
					Debug.Log("INDEX === " + num);
				}
				// With no free bag slot the swap cannot happen, so busy is returned and nothing
				// changes.
				if (num == -1)
				{
					idx = -1;
					return PlacementResult.busy;
				}
				this.player.EquipDraggedItem(i, itex);
				InventoryManager.DraggedItem = null;
				idx = i;
				return PlacementResult.success;
			}
		}
		// Reached when the drop point lies over no slot.
		idx = -1;
		return PlacementResult.fail;
	}

	/// <summary>
	/// Dialog callback: on Ok with a non-null sender it sends a UseItemsPacket holding that single
	/// item. It returns true for every button.
	/// </summary>
	private bool OnUseItemConfirm(object sender, DialogButton b)
	{
		if (b == DialogButton.Ok && sender != null)
		{
			List<Item> list = new List<Item>();
			list.Add((Item)sender);
			Packet packet = new UseItemsPacket(list);
			ServerHandler.SendPacket(packet);
		}
		return true;
	}
}
