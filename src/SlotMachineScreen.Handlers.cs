using System;
using System.Collections;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

// The slot machine: a bet in gold or shrooms (steps up to half the money), Spin sends it (StartSlotMachinePacket),
// the answer says where the three reels stop and what is won; the player stops the reels, may stake the win on the
// double-or-nothing lights, and the win is counted into the money (SlotMachineFinishPacket) before the next action.
internal partial class SlotMachineScreen
{
    /// <summary>
    /// Passed unchanged to the tape's Stop call for every reel.
    /// </summary>
    private const int SkipSteps = 3;

    internal override void Show(bool bShow)
    {
    }

    /// <summary>The machine's answer came (the screen may stay open).</summary>
    internal bool IsOpenOk()
    {
        return isInitialized;
    }

    /// <summary>Back only while nothing turns and no win is being counted.</summary>
    internal bool CanGoBack()
    {
        // A missing view counts as a stopped tape.
        return !isSpinning && !isStopping && winSumAnimator == null && (view == null || view.SlotMashineTape.IsStoped());
    }

    /// <summary>
    /// A missing or null key reads as 0. Any other value goes through Convert.ToInt32, which throws
    /// on text that is not a number.
    /// </summary>
    private static int GetInt(Dictionary<string, object> table, string key)
    {
        return table.ContainsKey(key) && table[key] != null ? Convert.ToInt32(table[key]) : 0;
    }

    /// <summary>The machine: the smallest bets and the jackpot; the bets are built from the money the hero has.</summary>
    private void OnMachineInfo(object sender, EventArgs e)
    {
        Dictionary<string, object> table = sender as Dictionary<string, object>;
        if (table == null || view == null)
        {
            return;
        }
        // Until this answer arrives, isInitialized is false and RefreshBet keeps spin off.
        min_bet_money1 = GetInt(table, "min_bet_money1");
        min_bet_money2 = GetInt(table, "min_bet_money2");
        jackpot = GetInt(table, "jackpot");
        isInitialized = true;
        // Both step lists are rebuilt here because they depend on the minimums just read.
        OnGoldChanged(null, null);
        OnMushroomsChanged(null, null);
        view.Button_Spin_ex.IsEnabled = true;
    }

    /// <summary>The gold changed: its bet steps anew.</summary>
    private void OnGoldChanged(object sender, EventArgs e)
    {
        // Money below the minimum bet counts as 0, which gives an empty list, a bet of 0 and a
        // disabled spin. Token changes land here too.
        BuildBetSteps(ref goldBets, m_Char.GetGold() >= min_bet_money1 ? m_Char.GetGold() : 0);
        RefreshBet();
    }

    /// <summary>The shrooms changed: their bet steps anew.</summary>
    private void OnMushroomsChanged(object sender, EventArgs e)
    {
        BuildBetSteps(ref shroomBets, m_Char.GetMushrooms() >= min_bet_money2 ? m_Char.GetMushrooms() : 0);
        RefreshBet();
    }

    private List<int> CurrentBets()
    {
        return currency == BetCurrency.gold ? goldBets : shroomBets;
    }

    private void RefreshBet()
    {
        if (view == null)
        {
            return;
        }
        List<int> bets = CurrentBets();
        // With an empty list the index is held at 0 and GetBet returns 0.
        betIndex = Mathf.Clamp(betIndex, 0, Mathf.Max(0, bets.Count - 1));
        view.HorizontalSliderFixed.MaxValue = Mathf.Max(0, bets.Count - 1);
        view.HorizontalSliderFixed.Value = betIndex;
        view.SlotMashineWinTab.SetBet(GetBet(currency));
        view.Button_Spin_ex.IsEnabled = isInitialized && !isSpinning && GetBet(currency) > 0;
    }

    /// <summary>The stop buttons take clicks (while the reels turn and the result is in).</summary>
    private void SetStopButtonsEnabled(bool enable)
    {
        view.Button_Stop_1.IsEnabled = enable;
        view.Button_Stop_2.IsEnabled = enable;
        view.Button_Stop_3.IsEnabled = enable;
    }

    /// <summary>Spin: the bet leaves the money and the reels turn until the answer says where they stop.</summary>
    private void OnSpinClick(object sender, ElementEventArgs e)
    {
        // TryCollectWin goes first. If a win is still waiting, this click only starts counting it,
        // and OnWinSumDone replays the click afterwards.
        if (TryCollectWin(SlotAction.spin) || isSpinning || !canSpin)
        {
            return;
        }
        int bet = GetBet(currency);
        if (bet <= 0)
        {
            World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.LBL_SLOTMACHINE), Locale.GetText(currency == BetCurrency.gold ? ClientTextId.LBL_NOT_ENOUGH_GOLD : ClientTextId.LBL_EARN_SHROOMS_CAVE_DEALER), SoundKind.ui_negative);
            return;
        }
        // State for a new round: no reel stopped, no win and no finish sent yet.
        isSpinning = true;
        stoppedReel = 0;
        winAmount = 0;
        finishSent = false;
        view.Button_Spin_ex.IsEnabled = false;
        view.SlotMashineWinTab.CurrentTypeLighting = LightingPreset.none;
        // The bet leaves the local money at once, before the server answers.
        if (currency == BetCurrency.gold)
        {
            m_Char.SetGold(m_Char.GetGold() - bet);
        }
        else
        {
            m_Char.SetMushrooms(m_Char.GetMushrooms() - bet);
        }
        view.SlotMashineTape.SpinAll();
        // Only one amount is non-zero, and the packet leaves the zero one out.
        pendingPacket = new StartSlotMachinePacket(currency == BetCurrency.gold ? bet : 0, currency == BetCurrency.shroom ? bet : 0);
        ServerHandler.SendPacketWithHandler(pendingPacket, new EventHandler(OnSpinResult));
    }

    /// <summary>Where the reels stop (images: three picture indexes), the combination and the win.</summary>
    private void OnSpinResult(object sender, EventArgs e)
    {
        Dictionary<string, object> table = sender as Dictionary<string, object>;
        if (table == null || view == null)
        {
            return;
        }
        // Without images the reels stop on 1, 2, 3. The list must hold at least three entries.
        List<int> images = table.ContainsKey("images") ? ToIntList((ArrayList)table["images"]) : new List<int>() { 1, 2, 3 };
        resultIndex1 = images[0];
        resultIndex2 = images[1];
        resultIndex3 = images[2];
        combination = table.ContainsKey("combination") ? Convert.ToString(table["combination"]) : string.Empty;
        winAmount = GetInt(table, "win");
        win = winAmount > 0;
        // A win from this answer is added to the local money when it is collected.
        creditWinLocally = true;
        // Stop buttons open only now, so no reel can stop before its picture is known.
        SetStopButtonsEnabled(true);
    }

    private void StopReel(int reel, int image, ButtonTextureEx button)
    {
        // Each button stops its reel once, and only during a spin.
        if (!isSpinning || button == null || !button.IsEnabled)
        {
            return;
        }
        button.IsEnabled = false;
        isStopping = true;
        view.SlotMashineTape.Stop(reel, image, SkipSteps, new ElementBase.ClickEventDelegate(OnReelStopped));
    }

    private void OnStop1Click(object sender, ElementEventArgs e)
    {
        StopReel(reelOne, resultIndex1, view.Button_Stop_1);
    }

    private void OnStop2Click(object sender, ElementEventArgs e)
    {
        StopReel(reelTwo, resultIndex2, view.Button_Stop_2);
    }

    private void OnStop3Click(object sender, ElementEventArgs e)
    {
        StopReel(reelThree, resultIndex3, view.Button_Stop_3);
    }

    /// <summary>A reel stopped; after the third the win (if any) lights up and the double-or-nothing is offered.</summary>
    private void OnReelStopped(object sender, ElementEventArgs e)
    {
        // stoppedReel is reset to 0 at spin, so the third stop brings it to 3.
        stoppedReel++;
        if (stoppedReel < 3)
        {
            return;
        }
        isSpinning = false;
        isStopping = false;
        SetStopButtonsEnabled(false);
        if (win)
        {
            int row = ParseCombination(combination);
            // The row picks the light preset as row + 1, clamped to 1..(preset count − 1); row 2
            // gives preset 3. Row 0 also lights the jackpot.
            view.SlotMashineWinTab.CurrentTypeLighting = (LightingPreset)Mathf.Clamp(row + 1, 1, Enum.GetValues(typeof(LightingPreset)).Length - 1);
            view.SlotMashineWinTab._jackPotLighting = row == 0;
            doublePanel.IsActive = true;
        }
        RefreshBet();
    }

    /// <summary>Double-or-nothing won: the win doubles.</summary>
    private void OnDoubleWon(object sender, ElementEventArgs e)
    {
        // A win of 40 becomes 80. Collecting with invalid means nothing is replayed after the
        // count.
        winAmount *= 2;
        TryCollectWin(SlotAction.invalid);
    }

    /// <summary>Double-or-nothing lost: the win is gone.</summary>
    private void OnDoubleLost(object sender, ElementEventArgs e)
    {
        winAmount = 0;
        win = false;
        // Nothing is credited, but the finish packet still closes the round on the server.
        creditWinLocally = false;
        if (!finishSent)
        {
            ServerHandler.SendPacketWithHandler(new SlotMachineFinishPacket(), new EventHandler(OnFinishAnswer));
            finishSent = true;
        }
        view.SlotMashineWinTab.CurrentTypeLighting = LightingPreset.none;
        RefreshBet();
    }

    private void OnPrevBetClick(object sender, ElementEventArgs e)
    {
        if (TryCollectWin(SlotAction.prevButton))
        {
            return;
        }
        betIndex--;
        RefreshBet();
    }

    private void OnNextBetClick(object sender, ElementEventArgs e)
    {
        if (TryCollectWin(SlotAction.nextButton))
        {
            return;
        }
        betIndex++;
        RefreshBet();
    }

    private void OnBetSliderClick(object sender, ElementEventArgs e)
    {
        if (TryCollectWin(SlotAction.sliderUp))
        {
            return;
        }
        betIndex = view.HorizontalSliderFixed.Value;
        RefreshBet();
    }

    /// <summary>Gold or shrooms: the bet's money.</summary>
    private void OnCurrencyClick(object sender, ElementEventArgs e)
    {
        // The currency is read from the ElementName set in Init ("gold" or "shroom"). For this
        // reason OnWinSumDone passes the matching toggle as sender.
        bool gold = ((ElementBase)sender).ElementName == "gold";
        if (TryCollectWin(gold ? SlotAction.toggleGold : SlotAction.toggleShroo))
        {
            return;
        }
        currency = gold ? BetCurrency.gold : BetCurrency.shroom;
        view.ToggleButton_gold.Value = gold;
        view.ToggleButton_shroo.Value = !gold;
        // The other currency has its own step list, so the index starts over.
        betIndex = 0;
        RefreshBet();
    }

    /// <summary>The server has counted the win in.</summary>
    private void OnFinishAnswer(object sender, EventArgs e)
    {
        // Lets the next round send its own finish.
        finishSent = false;
    }

    /// <summary>The win has been counted: what the player did meanwhile is done now.</summary>
    private void OnWinSumDone(object sender, ElementEventArgs e)
    {
        winSumAnimator = null;
        winAmount = 0;
        win = false;
        view.SlotMashineWinTab.CurrentTypeLighting = LightingPreset.none;
        // Read and cleared before the switch, since the replayed handler calls TryCollectWin,
        // which sets it again.
        SlotAction action = pendingAction;
        pendingAction = SlotAction.invalid;
        switch (action)
        {
        case SlotAction.spin:
            OnSpinClick(null, null);
            break;
        case SlotAction.prevButton:
            OnPrevBetClick(null, null);
            break;
        case SlotAction.nextButton:
            OnNextBetClick(null, null);
            break;
        case SlotAction.toggleGold:
            OnCurrencyClick(view.ToggleButton_gold, null);
            break;
        case SlotAction.toggleShroo:
            OnCurrencyClick(view.ToggleButton_shroo, null);
            break;
        // sliderUp and invalid land here, so the bet index keeps its value and only RefreshBet
        // runs.
        default:
            RefreshBet();
            break;
        }
    }

    /// <summary>The counting win, on the spin button.</summary>
    private void OnWinSumStep(object sender, ElementEventArgs e)
    {
        // The animator's current value is shown through sender.ToString().
        view.Button_Spin_ex.Text = sender.ToString();
    }
}
