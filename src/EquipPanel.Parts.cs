/*
 * Fills loaded textures into their targets and answers the use-a-boost question. It also decides
 * whether a dragged item may be placed, and where. CheckItemDrop sends potions and boosts to the
 * potions area and other items to the equip slot of their kind. It returns the reason for a
 * refusal and places nothing.
 */
using IxtaFen;
using System;
using System.Collections.Generic;
using UnityEngine;

internal partial class EquipPanel
{
	private void OnRedSlotLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		// One static texture is shared by all EquipPanel instances.
		EquipPanel.RedSlotTexture = (Texture2D)assign;
	}

	/// <summary>
	/// wd.m_Params carries the toggle button the icon belongs to.
	/// </summary>
	private void OnSlotIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		((ToggleButton2)wd.m_Params).m_Icon = (Texture2D)assign;
	}

	/// <summary>The use-the-boost question was answered (sender: the ItemUseRequest): Ok uses it, else it goes back where it was.</summary>
	private bool OnBoostDialogClosed(object sender, DialogButton b)
	{
		// Every path returns true, so the dialog closes on any button.
		ItemUseRequest request = sender as ItemUseRequest;
		if (request == null)
		{
			return true;
		}
		if (b == DialogButton.Ok)
		{
			List<Item> list = new List<Item>();
			list.Add(request.Item);
			// The item leaves the local inventory before UseItemsPacket2 is sent.
			this.player.GetInventory().Remove(request.Item);
			ServerHandler.SendPacket(new UseItemsPacket2(list));
			if (InventoryManager.DraggedItem == request.Owner)
			{
				InventoryManager.DraggedItem = null;
			}
			return true;
		}
		// Any other button makes the dragged copy visible again. If it is still the current drag,
		// the item goes back to its source location and slot.
		if (request.Owner != null)
		{
			request.Owner.visible = true;
			if (InventoryManager.DraggedItem == request.Owner)
			{
				this.player.RestoreItem(request.Item.holder, request.Owner.origin, request.Owner.slotIndex);
				InventoryManager.DraggedItem = null;
			}
		}
		return true;
	}

	/// <summary>A boost may not go on while one of its kind works.</summary>
	internal PlacementResult CheckBoostDrop(DraggedItem itex, ItemLocation src, out int idx, bool ToEquip, bool bPotionsDoubleClick)
	{
		idx = -1;
		// Only boost-kind items are checked here, and idx always stays -1.
		if (itex.item.kind == ItemKind.boost && this.player.GetInventory().HasActiveBoost(itex.item.boostType))
		{
			return PlacementResult.boost_type;
		}
		return PlacementResult.success;
	}

	/// <summary>Whether the item could go where it is dropped (the slot of its kind, or the potions place), without moving it.</summary>
	internal PlacementResult CheckItemDrop(DraggedItem itex, ItemLocation src, out int idx, bool ToEquip, bool bPotionsDoubleClick)
	{
		idx = -1;
		// Event.current only exists while Unity handles a GUI event, so this must run then.
		Vector2 pos = Event.current.mousePosition;
		bool overPotions = this.canvas.DesignRect_potions.ScreenRect.Contains(pos);
		if (itex.item.kind == ItemKind.potions || itex.item.kind == ItemKind.boost)
		{
			// Unless ToEquip is set, the pointer must be over the potions area.
			if (!ToEquip && !overPotions)
			{
				return PlacementResult.fail;
			}
			if (this.player.CheckItemUsable(itex.item) != ItemCheckResult.possible)
			{
				return PlacementResult.requirement;
			}
			if (itex.item.kind == ItemKind.potions)
			{
				// A potion fails on double-click, and reports full_health when health is at its
				// maximum.
				return bPotionsDoubleClick ? PlacementResult.fail : (this.player.GetHealth() == this.player.GetMaxHealth() ? PlacementResult.full_health : PlacementResult.success);
			}
			return this.player.GetInventory().HasActiveBoost(itex.item.boostType) ? PlacementResult.boost_type : PlacementResult.success;
		}
		// The slot index is the kind minus one, so kind 1 maps to equipSlots[0]. Values outside
		// the array fail.
		int slot = (int)itex.item.kind - 1;
		if (slot < 0 || slot >= this.equipSlots.Length)
		{
			return PlacementResult.fail;
		}
		if (!ToEquip && !this.equipSlots[slot].button.ScreenRect.Contains(pos))
		{
			return PlacementResult.fail;
		}
		if (this.CheckSlotRequirement(slot, itex.item) != ItemCheckResult.possible)
		{
			return PlacementResult.requirement;
		}
		// idx is set only on success, and stays -1 on any refusal.
		idx = slot;
		return PlacementResult.success;
	}
}
