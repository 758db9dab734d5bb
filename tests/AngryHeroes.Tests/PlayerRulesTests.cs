using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerRulesTests : SceneTest
{
	const string Helmet = "{\"id\":11,\"item_id\":\"helmet_1\",\"kind\":\"helmet\",\"holder\":\"equip_holders\",\"slot\":0,\"level\":1,\"cost\":[10,0],\"sale_cost\":[5,0]}";
	const string Bag = "{\"id\":12,\"item_id\":\"sword_1\",\"kind\":\"weapon\",\"holder\":\"bag_holders\",\"slot\":0,\"level\":1,\"cost\":[20,0],\"sale_cost\":[8,0]},"
		+ "{\"id\":13,\"item_id\":\"shield_1\",\"kind\":\"shield\",\"holder\":\"bag_holders\",\"slot\":1,\"level\":1,\"cost\":[20,0],\"sale_cost\":[8,0]}";

	/// <summary>
	/// Builds an answer whose vars hold current_user.user with the given fields. When items is
	/// null, user_items is left out altogether.
	/// </summary>
	static void UserAnswer(string user, string items = null)
	{
		Answer(new RequestStatePacket(), "{\"vars\":{\"current_user\":{\"user\":{" + user + "}}" + (items == null ? "" : ",\"user_items\":[" + items + "]") + "}}");
	}

	// A helmet on the merchant's shelf (as the "merchant" answer gives it) for heroes of that level.
	static Item Offer(string sort, int level)
	{
		return new Item((Dictionary<string, object>)JsonParser.JsonDecode("{\"id\":0,\"item_id\":\"" + sort + "\",\"kind\":\"helmet\",\"level\":" + level + ",\"cost\":[30,0]}"));
	}

	// The player's "user" table sets gold, shrooms (bought + dug), level, name and the timers it names;
	// a later table changes only what it names, and a timer sent as 0 stops.
	[Fact]
	public void UserTableGivesMoneyLevelAndTimers()
	{
		UserAnswer("\"id\":7,\"name\":\"\\u0418\\u0432\\u0430\\u043d\",\"level\":4,\"money1\":150,\"money2\":20,\"money3\":5,\"guard_timer\":3600,\"guard_timer_length\":28800", Helmet);
		TimerManager timers = World.Instance.LoaderHandler;
		// Shrooms are money2 plus money3 (20 + 5 = 25), while GetMoney3 still gives 5 alone.
		Assert.Equal(new object[] { "7", "Иван", 4, 150, 25, 5 }, new object[] { Player.m_UserID, Player.GetName(), Player.GetLevel(), Player.GetGold(), Player.GetMushrooms(), Player.GetMoney3() });
		Assert.Equal(3600f, timers.GetRemainingSeconds(TimerKind.guard_timer));
		Assert.Equal("helmet_1", Player.GetItem(0, ItemLocation.equip, HolderFilter.equip_holders).itemId);

		// Level is left out on purpose: its staying at 4 checks that a later table changes only
		// what it names.
		UserAnswer("\"money1\":90,\"guard_timer\":0,\"guard_timer_length\":0,\"quest_timer\":60,\"quest_timer_length\":600");
		Assert.Equal(new object[] { 4, 90 }, new object[] { Player.GetLevel(), Player.GetGold() });
		Assert.False(timers.IsTimerRunning(TimerKind.guard_timer));
		Assert.True(timers.IsTimerRunning(TimerKind.quest_timer));
	}

	// Guarding, digging and questing exclude one another (the hero is away): starting one while another runs is
	// refused with the popup saying why; a timer does not block itself, and the fight timer blocks nothing.
	// (A hero in the tutorial: the screens this opens then show no help button, whose skin the project lacks.)
	[Fact]
	public void RunningTimerBlocksTheConflictingOne()
	{
		UserAnswer("\"level\":4,\"in_tutorial\":true,\"quest_timer\":600,\"quest_timer_length\":900");
		TimerManager timers = World.Instance.LoaderHandler;
		Assert.True(timers.CanStartTimer(TimerKind.quest_timer, false));
		Assert.False(timers.CanStartTimer(TimerKind.guard_timer, false));
		Assert.Equal(Locale.GetText(ClientTextId.LBL_CANT_GUARD_INQUEST), World.PopupText);
		// The fight timer blocks nothing itself, but a running quest still refuses a fight.
		Assert.False(timers.CanStartTimer(TimerKind.fight_timer, false));
		Assert.Equal(Locale.GetText(ClientTextId.LBL_CANT_FIGHT_WHILE_QUEST), World.PopupText);
		Assert.True(Player.IsBusy());

		UserAnswer("\"quest_timer\":0,\"quest_timer_length\":0,\"fight_timer\":300,\"fight_timer_length\":900");
		Assert.False(Player.IsBusy());
		Assert.True(timers.CanStartTimer(TimerKind.guard_timer, false));
	}

	// A thing bought from the merchant onto the worn one's place is refused while the bag (bag_size) has no room
	// for the worn one; with room, the new one is worn and the old one goes into the bag.
	[Fact]
	public void PurchaseIntoFullBagIsRefused()
	{
		UserAnswer("\"level\":4,\"bag_size\":2,\"money1\":100", Helmet + "," + Bag);
		Item bought = Offer("helmet_2", 2), tooHigh = Offer("helmet_3", 5);
		// bag_size 2 with the sword and shield in bag slots 0 and 1 leaves no free slot, hence -1.
		Assert.Equal(-1, Player.FindFreeSlot(HolderFilter.bag_holders));

		EquipPanel panel = new EquipPanel(new Rect(0, 0, 300, 300), new EquipSlotsCanvas(), null);
		int idx;
		InventoryManager.DraggedItem = new DraggedItem(bought, ItemLocation.merchant, 0, new Rect());
		// The check passes, but the drop itself is refused with busy: the worn helmet has no bag
		// slot to go to.
		Assert.Equal(PlacementResult.success, panel.CheckItemDrop(InventoryManager.DraggedItem, ItemLocation.merchant, out idx, true, false));
		Assert.Equal(PlacementResult.busy, panel.ProcessItemDrop(InventoryManager.DraggedItem, ItemLocation.merchant, out idx, true, false));
		// A refused drop leaves the worn helmet in place.
		Assert.Equal("helmet_1", Player.GetItem(0, ItemLocation.equip, HolderFilter.equip_holders).itemId);
		// helmet_3 is level 5 against the hero's 4, so the check answers requirement.
		Assert.Equal(PlacementResult.requirement, panel.CheckItemDrop(new DraggedItem(tooHigh, ItemLocation.merchant, 1, new Rect()), ItemLocation.merchant, out idx, true, false));

		UserAnswer("\"bag_size\":3");
		Assert.Equal(PlacementResult.success, panel.ProcessItemDrop(InventoryManager.DraggedItem, ItemLocation.merchant, out idx, true, false));
		Assert.Equal("helmet_2", Player.GetItem(0, ItemLocation.equip, HolderFilter.equip_holders).itemId);
		// With bag_size 3 the only free bag slot is 2, so the helmet taken off lands there.
		Assert.Equal("helmet_1", Player.GetItem(2, ItemLocation.bag, HolderFilter.bag_holders).itemId);
	}
}
