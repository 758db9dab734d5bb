partial class PriceTable
{
	/// <summary>The first purchase's bonus is spent: its packs no longer apply.</summary>
	internal static void OnBonusBought()
	{
		// Remove on a missing key returns false without throwing, so calling this twice is
		// harmless.
		tableElemets.Remove(PriceType.money2_bonus_packs_first_pay);
	}
}
