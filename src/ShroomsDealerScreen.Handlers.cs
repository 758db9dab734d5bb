using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// The mush dealer: a welcome page with four ways (add shrooms, add gold, edit the hero, earn shrooms), the shrooms
// packs (bought through the store: World.InAppBuyShrooms), gold for shrooms (BuyGoldPacket), and how to earn.
// intMap1: pack index -> dollars; intMap2: pack index -> shrooms it brings; intMap3: gold step -> shrooms; stringMap: pack index -> its text.
internal partial class ShroomsDealerScreen
{
    /// <summary>
    /// The gold slider has 10 positions (0..9). btv maps position i to i + 1 shrooms, so the
    /// choices are 1 to 10.
    /// </summary>
    private const int GoldSteps = 10;

    private void OnAddIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        this.dealerCanvas.ButtonColored.Icon = (Texture2D)assign;
    }

    private void OnBackIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        this.dealerCanvas.ButtonColored_1.Icon = (Texture2D)assign;
    }

    /// <summary>
    /// baloonGraphics exists only when btv found a first-pay bonus, so this callback may run while
    /// it is null.
    /// </summary>
    private void OnBaloonLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        if (this.baloonGraphics != null)
        {
            this.baloonGraphics.Texture = (Texture2D)assign;
        }
    }

    /// <summary>The packs on offer from the prices: dollars, the shrooms a dollar brings and the bonus of each pack (first-pay bonus when it is the first purchase).</summary>
    private void btv()
    {
        this.intMap1 = new Dictionary<int, int>();
        this.intMap2 = new Dictionary<int, int>();
        this.intMap3 = new Dictionary<int, int>();
        this.intMap4 = new Dictionary<int, int>();
        this.stringMap = new Dictionary<int, string>();
        // A missing price table does not throw. Without a rate, intValue1 is 0 and packs bring
        // only their bonus. Without packs, the list is empty and the loop never reads packs.
        RateForOneDollarPrice rate = PriceTable.GetPrice(PriceType.rate_for_one_dollar) as RateForOneDollarPrice;
        Money2BonusPacksPrice packs = PriceTable.GetPrice(PriceType.money2_bonus_packs) as Money2BonusPacksPrice;
        Money2BonusPacksFirstPayPrice firstPay = PriceTable.GetPrice(PriceType.money2_bonus_packs_first_pay) as Money2BonusPacksFirstPayPrice;
        this.intValue1 = rate == null ? 0 : rate.cost;
        List<int> dollars = packs == null ? new List<int>() : new List<int>(packs.packs.Keys);
        // Sorted by dollars so slider position 0 is the cheapest pack, and map keys 0..n-1 follow
        // the price.
        dollars.Sort();
        for (int i = 0; i < dollars.Count; i++)
        {
            int bonus = packs.packs[dollars[i]];
            // A first-pay bonus replaces the normal bonus rather than adding to it. Any match
            // turns on the balloon.
            if (firstPay != null && firstPay.packs.ContainsKey(dollars[i]))
            {
                bonus = firstPay.packs[dollars[i]];
                this.showBaloon = true;
            }
            this.intMap1[i] = dollars[i];
            // Example: rate 10, a 5-dollar pack with bonus 3 gives 5 * 10 + 3 = 53 shrooms.
            this.intMap2[i] = dollars[i] * this.intValue1 + bonus;
            this.intMap4[i] = bonus;
            this.stringMap[i] = Locale.GetText(ClientTextId.LBL_SHROOMS_DEALER_COST_SHROOMS).Replace("&val_shroo", this.intMap2[i].ToString()).Replace("&val_usd", dollars[i].ToString());
        }
        for (int i = 0; i < GoldSteps; i++)
        {
            this.intMap3[i] = i + 1;
        }
    }

    /// <summary>The welcome page: four ways.</summary>
    private void CreateWelcomeCanvas()
    {
        this.welcomeCanvas = new ShroomsDealerWelcomeCanvas();
        this.welcomeCanvas.Rect = this.dealerCanvas.DesignRect.ScreenRect;
        this.welcomeCanvas.HTMLContent.HtmlText = "<v><f><l><t text=[loc:731];><f></v>";
        this.welcomeCanvas.ButtonEx_AddShrooms.ClickEvent = OnAddShroomsClick;
        this.welcomeCanvas.ButtonEx_AddGold.ClickEvent = OnAddGoldClick;
        this.welcomeCanvas.ButtonEx_EditHero.ClickEvent = OnEditHeroClick;
        this.welcomeCanvas.ButtonEx_Earn.ClickEvent = OnEarnClick;
    }

    /// <summary>The shrooms packs, picked with the slider.</summary>
    private void CreateAddCanvas()
    {
        this.addCanvas = new ShroomsDealerAddCanvas();
        this.addCanvas.Rect = this.dealerCanvas.DesignRect.ScreenRect;
        // Mathf.Max keeps the range at 0 when there are no packs, where Count - 1 would be -1.
        this.addCanvas.HorizontalSliderFixed.MaxValue = Mathf.Max(0, this.intMap1.Count - 1);
        this.addCanvas.HorizontalSliderFixed.Value = 0;
        this.addCanvas.ButtonTextureEx.ClickEvent = buu;
        this.addCanvas.SecondPaymentButton.ClickEvent = OnOtherPaymentClick;
        this.addMarketCanvas = new ShroomsDealerAddMarketCanvas();
        this.addMarketCanvas.Rect = this.dealerCanvas.DesignRect.ScreenRect;
        // The market slider gets the same range, and Update copies the position into it.
        this.addMarketCanvas.HorizontalSliderFixed.MaxValue = this.addCanvas.HorizontalSliderFixed.MaxValue;
        this.addMarketCanvas.HorizontalSliderFixed.Value = 0;
    }

    /// <summary>Gold for shrooms, picked with the slider.</summary>
    private void CreateAddGoldCanvas()
    {
        this.addGoldCanvas = new ShroomsDealerAddGoldCanvas();
        this.addGoldCanvas.Rect = this.dealerCanvas.DesignRect.ScreenRect;
        // Matches the keys of intMap3, 0..GoldSteps-1.
        this.addGoldCanvas.HorizontalSliderFixed.MaxValue = GoldSteps - 1;
        this.addGoldCanvas.HorizontalSliderFixed.Value = 0;
    }

    /// <summary>How to earn shrooms: digging in the cave, or guarding the village.</summary>
    private void CreateEarnCanvas()
    {
        this.earnCanvas = new ShroomsDealerEarnCanvas();
        this.earnCanvas.Rect = this.dealerCanvas.DesignRect.ScreenRect;
        this.earnCanvas.HTMLContent.HtmlText = "<v><f><l><t text=[loc:642];><f></v>";
        this.earnCanvas.ButtonColored.LocaleID = ClientTextId.BTN_CAVE;
        this.earnCanvas.ButtonColored.Text = Locale.GetText(ClientTextId.BTN_CAVE);
        this.earnCanvas.ButtonColored.ClickEvent = OnCaveClick;
        this.earnCanvas.SecondaryButton.LocaleID = ClientTextId.BTN_GUARD;
        this.earnCanvas.SecondaryButton.Text = Locale.GetText(ClientTextId.BTN_GUARD);
        this.earnCanvas.SecondaryButton.ClickEvent = OnGuardClick;
    }

    /// <summary>The dealer's figure.</summary>
    private void PlayDealerAnimation()
    {
        this.animationClip = AnimationStarter.Play(this.dealerCanvas.AnimationsGUI, "dealer");
    }

    /// <summary>Shows a page (1 welcome, 2 shrooms, 3 gold, 4 earn); the Add button only where something is bought.</summary>
    private void ShowPage(int page)
    {
        this.currentPage = page;
        // Add is shown only on the packs and gold pages, and only while enabledFlag is set.
        this.dealerCanvas.ButtonColored.IsVisible = this.enabledFlag && (page == 2 || page == 3);
        this.dealerCanvas.ButtonColored_2.IsVisible = false;
        this.dealerCanvas.ButtonColored_1.Text = Locale.GetText(ClientTextId.BTN_BACK);
    }

    /// <summary>Back to the welcome page (toShrooms: straight to the shrooms packs).</summary>
    private void ShowStartPage(bool toShrooms)
    {
        ShowPage(toShrooms ? 2 : 1);
    }

    private void OnAddShroomsClick(object sender, ElementEventArgs e)
    {
        ShowPage(2);
    }

    private void OnAddGoldClick(object sender, ElementEventArgs e)
    {
        ShowPage(3);
    }

    private void OnEditHeroClick(object sender, ElementEventArgs e)
    {
        World.ChangeScreen(ScreenId.hero_edit, new ScreenState2());
    }

    private void OnEarnClick(object sender, ElementEventArgs e)
    {
        ShowPage(4);
    }

    private void OnCaveClick(object sender, ElementEventArgs e)
    {
        // Below level 7 the cave is not entered. Dialog 132 is shown instead.
        if (m_Char.GetLevel() < 7)
        {
            ScreenBase.OpenDialogWindow(132);
            return;
        }
        World.ChangeScreen(ScreenId.cave, new ScreenState2());
    }

    private void OnGuardClick(object sender, ElementEventArgs e)
    {
        World.ChangeScreen(ScreenId.guard, new ScreenState2());
    }

    internal override void Update()
    {
        base.Update();
        // With no packs, slider value 0 has no entry, so nothing is written. Runs every frame and
        // keeps the market canvas on the same pack and text as addCanvas.
        if (this.addCanvas != null && this.intMap1 != null && this.intMap1.ContainsKey(this.addCanvas.HorizontalSliderFixed.Value))
        {
            int pack = this.addCanvas.HorizontalSliderFixed.Value;
            this.addCanvas.HTMLContent.HtmlText = "<h><f><t text=" + this.stringMap[pack] + ";><f></h>";
            this.addMarketCanvas.HorizontalSliderFixed.Value = pack;
            this.addMarketCanvas.HTMLContent.HtmlText = this.addCanvas.HTMLContent.HtmlText;
        }
        if (this.addGoldCanvas != null && this.intMap3 != null && this.intMap3.ContainsKey(this.addGoldCanvas.HorizontalSliderFixed.Value))
        {
            int shrooms = this.intMap3[this.addGoldCanvas.HorizontalSliderFixed.Value];
            this.addGoldCanvas.HTMLContent.HtmlText = "<h><f><t text=[c:#dc66c2ff]" + shrooms + " [i:i_shroo] > [i:i_gold];><f></h>";
        }
    }

    /// <summary>Add: the pack is bought through the store (the answer comes back as a market result), or gold for the shrooms chosen.</summary>
    private void buu(object sender, ElementEventArgs e)
    {
        // On the welcome page, Add only moves to the packs page.
        if (this.currentPage == 1)
        {
            ShowPage(2);
            return;
        }
        if (this.currentPage == 2 && this.intMap2.ContainsKey(this.addCanvas.HorizontalSliderFixed.Value))
        {
            // The purchase is asked for by the shrooms the pack brings (intMap2), not by its
            // dollars.
            World.InAppBuyShrooms(this.intMap2[this.addCanvas.HorizontalSliderFixed.Value]);
            return;
        }
        if (this.currentPage == 3)
        {
            int shrooms = this.intMap3[this.addGoldCanvas.HorizontalSliderFixed.Value];
            // The balance is checked here. When it is short, a notice is shown and nothing is
            // sent.
            if (m_Char.GetMushrooms() < shrooms)
            {
                World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.WND_CAPTION_SHROOMS_DEALER), Locale.GetText(ClientTextId.LBL_NOT_SHROOMS_TO_ADD_GOLD_DEALER), SoundKind.ui_negative);
                return;
            }
            // On the server's answer, OnGoldBought returns to the welcome page.
            ServerHandler.SendPacketWithHandler(new BuyGoldPacket(shrooms), OnGoldBought);
        }
    }

    /// <summary>The other way to pay (pay_oth): the payment page the server names (MgatesUrlPacket) opens in the browser,
    /// and the balance is asked for (World's CheckBalance) until the shrooms bought come as an event.</summary>
    private void OnOtherPaymentClick(object sender, ElementEventArgs e)
    {
        ServerHandler.SendPacketWithHandler(new MgatesUrlPacket(), OnPaymentPage);
    }

    private void OnPaymentPage(object sender, System.EventArgs e)
    {
        string url = sender as string;
        // Without a page address nothing opens and no balance polling starts.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        Application.OpenURL(url);
        // Started by name so OnDestroy can stop it with the same name. The two strings must match.
        World.Instance.StartCoroutine("CheckBalance");
    }

    private void OnGoldBought(object sender, System.EventArgs e)
    {
        ShowPage(1);
    }

    /// <summary>Back: to the welcome page, or off the dealer from there.</summary>
    private void OnDealerBackClick(object sender, ElementEventArgs e)
    {
        // Back from any inner page returns to the welcome page. Only from the welcome page does it
        // leave the dealer.
        if (this.currentPage != 1)
        {
            ShowPage(1);
            return;
        }
        World.GoBack();
    }
}
