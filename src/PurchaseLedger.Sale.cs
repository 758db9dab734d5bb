// A trade of this visit is noted (potions by sort): a purchase from the merchant adds its price to the totals,
// a sale takes off what it brings. ApplyPurchase calls a noted trade off again.
partial class PurchaseLedger
{
	internal void RecordTrade(Item it)
	{
		if (it.itemKind == ItemKind.potions)
		{
			if (this.purchasedPotions.ContainsKey(it.itemId))
			{
				// Potions are counted per itemId. Other items are only marked with 1 per key, so
				// repeats don't add up.
				this.purchasedPotions[it.itemId]++;
			}
			else
			{
				this.purchasedPotions.Add(it.itemId, 1);
			}
		}
		else
		{
			this.purchasedItems[it.GetKey()] = 1;
		}
		// A buy from the merchant adds its cost, and a sale takes off its saleCost.
		if (it.FromMerchant)
		{
			this.UpdateTotals(true, it.cost);
		}
		else
		{
			this.UpdateTotals(false, it.saleCost);
		}
	}
}
