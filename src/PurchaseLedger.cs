/*
 * Tracks two running cost totals along with which items and potions are marked as purchased, and
 * renders the totals as a markup string. ApplyPurchase removes a purchase mark and adjusts the
 * totals through UpdateTotals, and BuildTableHtml reads the totals.
 */
using System.Collections.Generic;
using UnityEngine;

using IxtaFen;

partial class PurchaseLedger
{
    /// <summary>
    /// Two totals, indexed in the same way as each item's cost arrays.
    /// </summary>
    private int[] costTotals;
    private Dictionary<string, int> purchasedItems;
    /// <summary>
    /// Potions are keyed by item id and hold a count, while other items are keyed by GetKey and
    /// only record that they are present.
    /// </summary>
    private Dictionary<string, int> purchasedPotions;
    
    public PurchaseLedger()
    {
        this.costTotals = new int[2];
        this.purchasedItems = new Dictionary<string, int>();
        this.purchasedPotions = new Dictionary<string, int>();
    }

    internal string BuildTableHtml(float coeff, string style)
    {
        string costs = CostFormatter.FormatCost(this.costTotals);

        // Height is 10 percent scaled by coeff and cast to int, so coeff 1.5 gives 15; width is
        // fixed at 90.
        return "<h><f><v height=" + ((int)(10 * coeff)) + "%;width =" + 90 + "%;style=" + style + ">" +
            "<f><h><f><t font=font_6;text=[loc:610];>" + costs + "</h><f></v><f></h>";
    }

    internal bool IsPurchased(Item it)
    {
        if (it.itemKind == ItemKind.potions)
        {
            return this.purchasedPotions.ContainsKey(it.itemId);
        }

        return this.purchasedItems.ContainsKey(it.GetKey());
    }

    /// <summary>
    /// Does nothing unless the item is marked. A potion's count drops by one and its entry is
    /// removed at zero, while any other item loses its mark at once. When buy is true, saleCost is
    /// added; otherwise cost is subtracted.
    /// </summary>
    internal void ApplyPurchase(Item it, bool buy)
    {
        if (it.itemKind == ItemKind.potions)
        {
            if (this.purchasedPotions.ContainsKey(it.itemId))
            {
                this.purchasedPotions[it.itemId]--;

                if (this.purchasedPotions[it.itemId] <= 0)
                {
                    this.purchasedPotions.Remove(it.itemId);
                }

                int[] cost = (buy) ? it.saleCost : it.cost;
                this.UpdateTotals(buy, cost);
            }

            return;
        }

        string key = it.GetKey();
        if (this.purchasedItems.ContainsKey(key))
        {
            this.purchasedItems.Remove(key);

            int[] cost = (buy) ? it.saleCost : it.cost;
            this.UpdateTotals(buy, cost);
        }
    }

    /// <summary>
    /// The loop reads indexes 0 and 1, so each cost array needs at least two entries.
    /// </summary>
    private void UpdateTotals(bool buy, int[] cost)
    {
        for (int i = 0; i < 2; i++)
        {
            if (buy)
            {
                this.costTotals[i] += cost[i];

                if (World.UseDebugLog) Debug.Log("0.COST == " + this.costTotals[i]);
            }
            else
            {
                this.costTotals[i] -= cost[i];
            }
        }
    }
}
