/// <summary>Shrooms given for one dollar at the dealer.</summary>
internal class RateForOneDollarPrice : PriceBase
{
	public int cost;

	internal RateForOneDollarPrice(object tbl)
	{
		// The rate is read from the price table row when constructed.
		cost = GetValue(tbl);
	}

	internal override PriceType PriceTable
	{
		get
		{
			return PriceType.rate_for_one_dollar;
		}
	}
}
