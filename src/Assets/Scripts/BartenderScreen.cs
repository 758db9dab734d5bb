/*
 * Runs the tavern bartender screen. Init builds the canvas with the Drink button disabled and asks
 * the server for the offer. OnBartender stores the ale's id and shroom price, shows the price and
 * enables the button. A click is refused during a quest or when the player has too few shrooms;
 * otherwise it disables the button, sends the purchase and enables the button again when OnDrunk
 * runs.
 */
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

/// <summary>The tavern's bartender: shows his Magic Ale and what it costs, and pours it for shrooms.</summary>
internal class BartenderScreen : ScreenBase
{
	private BartenderCanvas canvas;

	/// <summary>
	/// Filled from the "id" key of the offer and sent back in TavernBuyPacket; it stays 0 until an
	/// offer arrives.
	/// </summary>
	private int aleId;

	/// <summary>
	/// The price in shrooms (the "money2" key); a "money1" gold price is not read.
	/// </summary>
	private int aleCost;

	internal override ScreenId ScreenID
	{
		get
		{
			return ScreenId.bartender;
		}
	}

	internal override void Show(bool bShow)
	{
	}

	internal override void ShowHUD()
	{
	}

	internal override int GetStartStepTutorial(int step)
	{
		return -1;
	}

	internal override void WakeUp()
	{
		InitMusic(m_BgMusicClipName);
	}

	internal override void Init(object state)
	{
		if (ScreenHandler.CurrentState == LoadState.done)
		{
			InitMusic(m_BgMusicClipName);
		}
		canvas = new BartenderCanvas();
		canvas.Rect = World.BaseWindowRect;
		m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
		canvas.WindowEx.TitleText = Locale.GetText(ClientTextId.LBL_WND_BARTENDER);
		canvas.ButtonDrink.ClickEvent = OnDrinkClick;
		// The button stays off until OnBartender has set `aleId` and `aleCost`, so no purchase
		// goes out with unset values.
		canvas.ButtonDrink.IsEnabled = false;
		canvas.RoundaboutBox.Contents = new GUIContent[] { new GUIContent((Texture2D)ResourceCache.Load("ib_tavern")) };
		ServerHandler.SendPacketWithHandler(new BartenderPacket(), OnBartender);
	}

	/// <summary>The bartender's offer: the ale's id and its price (money1 gold, money2 shrooms).</summary>
	private void OnBartender(object sender, System.EventArgs e)
	{
		Dictionary<string, object> dic = sender as Dictionary<string, object>;
		// A reply that is not a dictionary, or one that arrives with no canvas, is ignored, and
		// the button stays disabled.
		if (dic == null || canvas == null)
		{
			return;
		}
		if (dic.ContainsKey("id"))
		{
			aleId = System.Convert.ToInt32(dic["id"]);
		}
		if (dic.ContainsKey("money2"))
		{
			aleCost = System.Convert.ToInt32(dic["money2"]);
		}
		// Rich-text markup for the price, followed by the shroom icon.
		canvas.HTMLContent_Cost.HtmlText = "<h><f><c><t font=font_6;text=[c:#dc66c2ff]" + aleCost + " [i:i_shroo];><f></h>";
		canvas.ButtonDrink.IsEnabled = true;
	}

	private void OnDrinkClick(object sender, ElementEventArgs e)
	{
		// While a quest timer is running, drinking is refused with a notice and nothing is sent.
		if (World.Instance.LoaderHandler.IsTimerRunning(TimerKind.quest_timer))
		{
			World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_WND_BARTENDER), Locale.GetText(ClientTextId.POP_CANT_DRINK_IN_QUEST), SoundKind.ui_negative);
			return;
		}
		// A short balance writes the warning into the screen label instead of opening a dialog.
		if (m_Char.GetMushrooms() < aleCost)
		{
			canvas.Label_1.Text = Locale.GetText(ClientTextId.DLG_TAVERN_NOT_ENOUGH_SHRROMS_TO_ALE);
			return;
		}
		// Disabling the button before the request keeps repeated clicks from sending several
		// purchases while one is pending.
		canvas.ButtonDrink.IsEnabled = false;
		ServerHandler.SendPacketWithHandler(new TavernBuyPacket(aleId), OnDrunk);
	}

	private void OnDrunk(object sender, System.EventArgs e)
	{
		if (canvas != null)
		{
			canvas.Label_1.Text = Locale.GetText(ClientTextId.DLG_TAVERN_BARTENDER);
			canvas.ButtonDrink.IsEnabled = true;
		}
	}

	internal override void Draw()
	{
		if (canvas != null)
		{
			canvas.Draw();
		}
		base.Draw();
	}

	protected override void OnDestroy()
	{
		if (canvas != null)
		{
			canvas.AnimationsGUI_bartender.Delete();
			canvas.DrawTextureAnimBg.Delete();
			canvas.Delete();
		}
		AnimationCleaner.UnloadAllClips();
	}

	public override Canvas GetScreenCanvas()
	{
		return canvas;
	}
}
