/*
 * Runs the upgrade window of a building screen. The constructor builds the canvas, places an HTML
 * block above the Upgrade button and records itself in the static `current`. Refresh fills the
 * block from the screen's GetContent and hides Upgrade at the top level. OnUpgrade either sends
 * the purchase or, through CheckPrice, opens a dialog with id 93 naming the missing gold or
 * shrooms. After a purchase, OnBuildingLevelChanged refreshes the window for that building and the
 * mansion scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// The upgrade window of a mansion building screen (tower, walls, road, treasuries...): the screen's own text
// (GetContent), an Upgrade button that buys the next level, and the screen's Back button where the second button stands.
internal class BuildingManager
{
	/// <summary>
	/// The most recently built window, which static code refreshes; Delete clears it only when it
	/// still points to this instance.
	/// </summary>
	private static BuildingManager current;
	private ScreenBase screen;
	private BuildingType building;
	private MansionUpdateCanvas canvas;
	private HTMLContent content;

	internal BuildingManager(ScreenBase screen, string title)
	{
		this.screen = screen;
		building = World.GetBuildingForScreen(screen.ScreenID);
		canvas = new MansionUpdateCanvas();
		canvas.Rect = World.BaseWindowRect;
		canvas.WindowEx.TitleText = title;
		canvas.ButtonColored.Text = Locale.GetText(ClientTextId.BTN_UPGRADE);
		canvas.ButtonColored.HandleClick = true;
		canvas.ButtonColored.ClickEvent = new ElementBase.ClickEventDelegate(OnUpgrade);
		canvas.ButtonColored_1.IsVisible = false;
		content = new HTMLContent(canvas);
		Rect rc = canvas.WindowEx.Rect;
		// The text block fills the window down to just above the button, for example window
		// (10,20,300,…) with the button at y 200 gives (14,28,292,170).
		content.Rect = new Rect(rc.x + 4f, rc.y + 8f, rc.width - 8f, canvas.ButtonColored.Rect.y - rc.y - 10f);
		content.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		canvas.AddElement(content);
		current = this;
		Refresh();
	}

	// Rebuilds the text for the building's present level; no Upgrade past the last level.
	internal void Refresh()
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		string html = screen.GetContent(dic);
		content.ParamTable = dic;
		content.HtmlText = html;
		// Upgrade is visible only while the current level is below the table's maximum.
		canvas.ButtonColored.IsVisible = World.Instance.Player.GetBuildingLevel(building) < BuildingLevelTable.GetMaxLevel(building);
	}

	internal void Draw()
	{
		canvas.Draw();
	}

	internal Canvas GetCanvas()
	{
		return canvas;
	}

	internal Rect GetBackRect()
	{
		return canvas.ButtonColored_1.ScreenRect;
	}

	internal void CloseDlg()
	{
		// Closes the dialog with id 93, the same id ShowLack gives its dialogs.
		ScreenBase.RemoveDialog(93);
	}

	internal void Delete()
	{
		if (current == this)
		{
			current = null;
		}
		canvas.Delete();
	}

	private void OnUpgrade(object sender, EventArgs e)
	{
		BuildingState state;
		if (CheckPrice(out state, -1, building))
		{
			ServerHandler.SendPacketWithHandler(new BuildingBuyPacket(building.ToString()), new EventHandler(OnBought));
			return;
		}
		// When both currencies are short only the gold dialog opens; the shrooms dialog appears
		// only when gold is enough.
		if (state.Cost[0] > 0)
		{
			ShowLackOfGold(building, null);
		}
		else if (state.Cost[1] > 0)
		{
			ShowLackOfShrooms(building, null);
		}
	}

	private void OnBought(object sender, EventArgs e)
	{
		OnBuildingLevelChanged(World.Instance.Player.GetBuildingLevel(building), building);
	}

	// A building reached a new level: the open window and the scene show it.
	internal static void OnBuildingLevelChanged(int level, BuildingType bld)
	{
		if (current != null && current.building == bld)
		{
			current.Refresh();
		}
		if (World.GetCurrentScreen() != null)
		{
			World.GetCurrentScreen().UpdateMansion();
		}
	}

	// Whether the player can pay for a level of the building (-1: the next one); what he lacks goes to state.Cost.
	internal static bool CheckPrice(out BuildingState state, int level, BuildingType bld)
	{
		state = new BuildingState();
		// With -1 the current level is used as the row, so the price of the next level is read; an
		// explicit level n reads row n-1. For example, at level 3 both -1 and 4 read row 3.
		int row = level < 0 ? World.Instance.Player.GetBuildingLevel(bld) : level - 1;
		Dictionary<string, string> data = BuildingLevelTable.GetLevelData(bld, row);
		if (data == null)
		{
			// With no level data, for example past the last level, the price counts as paid and
			// true is returned.
			return true;
		}
		if (data.ContainsKey("money1"))
		{
			// Only the shortfall is stored: a cost of 500 with 320 gold gives 180, and 600 gold
			// gives 0.
			state.Cost[0] = Math.Max(0, (int)(long.Parse(data["money1"]) - World.Instance.Player.GetGold()));
		}
		if (data.ContainsKey("money2"))
		{
			state.Cost[1] = Math.Max(0, int.Parse(data["money2"]) - World.Instance.Player.GetMushrooms());
		}
		return state.Cost[0] == 0 && state.Cost[1] == 0;
	}

	internal static void ShowLackOfGold(BuildingType bld, DialogCallback dlg)
	{
		ShowLack(bld, CounterKind.gold, new ArrayList { DialogButton.Arena, DialogButton.Back }, dlg);
	}

	internal static void ShowLackOfShrooms(BuildingType bld, DialogCallback dlg)
	{
		ShowLack(bld, CounterKind.shrooms, new ArrayList { DialogButton.Cave, DialogButton.Dealer, DialogButton.Back }, dlg);
	}

	private static void ShowLack(BuildingType bld, CounterKind currency, ArrayList buttons, DialogCallback dlg)
	{
		BuildingState state;
		CheckPrice(out state, -1, bld);
		DialogOptions traits = new DialogOptions();
		traits.WindowId = 93;
		traits.UseHtmlParams = true;
		traits.HtmlParams = ScreenBase.GetUpgradeErrorParamsTable(currency, bld, state);
		// The missing amount is taken from Cost at the currency's enum value and placed in the
		// dialog text as "value".
		traits.HtmlParams.Add("value", state.Cost[(int)currency].ToString());
		traits.ButtonList = buttons;
		traits.Host = dlg;
		ScreenBase.OpenDialog(new DialogController(traits));
	}
}
