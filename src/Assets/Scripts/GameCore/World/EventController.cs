/*
 * Builds and feeds the HUD canvas. The constructor places labels for gold, shrooms and level, bars
 * for life, experience and energy, and a settings button, all in coordinates relative to the base
 * window. Each read of HudCanvas copies the player's current values into them and applies the
 * visibility flags. The panel and menu flags control which groups show, `active` hides the whole
 * canvas, and SetBlocked switches clicks off on every element.
 */
using System;
using IxtaFen;
using UnityEngine;

// The HUD every screen draws (ScreenBase.Draw): the top panel with gold and shrooms, the side panel with life,
// experience, energy and level. A tap on a value shows its balloon (World.UpdateLabelElement).
internal class EventController
{
	private PlayerData player;
	private Canvas hud;
	private Label money;
	private Label shrooms;
	private Label level;
	private ProgressBarColored life;
	private ProgressBarColored exp;
	private ProgressBarColored energy;
	private Button settings;
	/// <summary>
	/// The top group (gold and shrooms).
	/// </summary>
	private bool panelVisible = true;
	/// <summary>
	/// The side group (level, the three bars and settings).
	/// </summary>
	private bool menuVisible = true;
	/// <summary>
	/// When false, the whole canvas is hidden on its next read.
	/// </summary>
	private bool active = true;

	internal EventController(PlayerData player)
	{
		this.player = player;
		hud = new Canvas();
		hud.CanvasName = "Hud";
		hud.Rect = World.BaseWindowRect;
		money = AddLabel("Label_Money", new Rect(30f, 1f, 15f, 6f));
		shrooms = AddLabel("Label_Shrooms", new Rect(55f, 1f, 15f, 6f));
		level = AddLabel("Label_Level", new Rect(1f, 10f, 8f, 8f));
		life = AddBar("ProgressBar_Life", new Rect(1f, 19f, 12f, 4f));
		exp = AddBar("ProgressBar_Exp", new Rect(1f, 24f, 12f, 4f));
		energy = AddBar("ProgressBar_Energy", new Rect(1f, 29f, 12f, 4f));
		settings = new Button();
		settings.ElementName = "Button_Settings";
		settings.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		settings.ParentRect = World.BaseWindowRect;
		settings.Rect = new Rect(1f, 34f, 12f, 6f);
		settings.ClickEvent = new ElementBase.ClickEventDelegate(SettingsDialog.Open);
		hud.AddElement(settings);
	}

	/// <summary>
	/// Every value element uses World.UpdateLabelElement as its click handler and keeps a
	/// DesignRect with its rectangle in Tag.
	/// </summary>
	private T Place<T>(T element, string name, Rect rc) where T : ElementBase
	{
		element.ElementName = name;
		element.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		element.ParentRect = World.BaseWindowRect;
		element.Rect = rc;
		element.HandleClick = true;
		element.ClickEvent = new ElementBase.ClickEventDelegate(World.UpdateLabelElement);
		DesignRect where = new DesignRect();
		where.LayoutMode = ElementBase.ElementLayoutMode.Relative;
		where.ParentRect = World.BaseWindowRect;
		where.Rect = rc;
		element.Tag = where;
		hud.AddElement(element);
		return element;
	}

	private Label AddLabel(string name, Rect rc)
	{
		Label label = Place(new Label(), name, rc);
		label.Style = StyleSkinManager.GetStyle("LabelHud", label.Style);
		return label;
	}

	private ProgressBarColored AddBar(string name, Rect rc)
	{
		return Place(new ProgressBarColored(), name, rc);
	}

	/// <summary>
	/// Reading this property refreshes every value, so a canvas obtained each frame shows the
	/// player's current state.
	/// </summary>
	internal Canvas HudCanvas
	{
		get
		{
			Refresh();
			hud.Visible = active;
			return hud;
		}
	}

	// Reads the player's values into the panels.
	private void Refresh()
	{
		money.IsVisible = shrooms.IsVisible = panelVisible;
		level.IsVisible = life.IsVisible = exp.IsVisible = energy.IsVisible = settings.IsVisible = menuVisible;
		settings.Text = Locale.GetText(ClientTextId.LBL_WND_SETTINGS);
		money.Text = World.GetText(player.GetGold());
		shrooms.Text = World.GetText(player.GetMushrooms());
		level.Text = player.GetLevel().ToString();
		SetBar(life, player.GetHealth(), player.GetMaxHealth());
		SetBar(exp, player.GetExperience(), player.GetMaxExperience());
		// The energy maximum comes from the `maxEnergy` field, while the other maxima come from
		// getter methods.
		SetBar(energy, player.GetEnergy(), player.maxEnergy);
	}

	private static void SetBar(ProgressBarColored bar, float value, float max)
	{
		bar.MaxValue = max;
		bar.Value = value;
		// The bar text shows value over maximum, for example 35 life out of 100 reads "35/100".
		bar.Text = value + "/" + max;
	}

	internal void Init()
	{
		// Init turns clicks back on and re-activates the HUD before filling in the values.
		SetBlocked(false);
		active = true;
		Refresh();
	}

	internal void SetPanelVisible(bool visible)
	{
		panelVisible = visible;
	}

	internal void SetMenuVisible(bool visible)
	{
		menuVisible = visible;
	}

	internal void SetTopPanelVisible(bool visible)
	{
		SetPanelVisible(visible);
	}

	internal void SetSidePanelVisible(bool visible)
	{
		SetMenuVisible(visible);
	}

	internal void SetHudVisible(bool visible)
	{
		SetPanelVisible(visible);
		SetMenuVisible(visible);
	}

	// Taps on the HUD do nothing while it is blocked.
	internal void SetBlocked(bool blocked)
	{
		// This covers the settings button too, since it is in the same element list.
		foreach (ElementBase element in hud.GetElementList())
		{
			element.HandleClick = !blocked;
		}
	}

	internal void SetActive(bool on)
	{
		active = on;
	}

	// The level changed (World.SetCurrentLevel).
	internal void ShowLevel(int lvl)
	{
		// This only changes the label's text; the next Refresh sets it again from
		// player.GetLevel().
		level.Text = lvl.ToString();
	}
}
