// A trade of this visit is noted (potions by sort): a purchase from the merchant adds its price to the totals,
// a sale takes off what it brings. ApplyPurchase calls a noted trade off again.
partial class PurchaseLedger
{
	internal void cav(Item it)
	{
		if (it.efa == ItemKind.potions)
		{
			if (this.purchasedPotions.ContainsKey(it.efc))
			{
				this.purchasedPotions[it.efc]++;
			}
			else
			{
				this.purchasedPotions.Add(it.efc, 1);
			}
		}
		else
		{
			this.purchasedItems[it.egh()] = 1;
		}
		if (it.FromMerchant)
		{
			this.UpdateTotals(true, it.eff);
		}
		else
		{
			this.UpdateTotals(false, it.efh);
		}
	}
}
