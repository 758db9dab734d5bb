/// <summary>Bonus shrooms for each pack of dollars bought at the dealer (dollars -> bonus).</summary>
internal class Money2BonusPacksPrice : PriceBase
{
	public System.Collections.Generic.Dictionary<int, int> packs = new System.Collections.Generic.Dictionary<int, int>();

	/// <summary>
	/// Same shape as the first-pay table: text keys such as "10" become int 10, and a non-numeric
	/// key throws.
	/// </summary>
	internal Money2BonusPacksPrice(object o)
	{
		System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)o;
		foreach (System.Collections.Generic.KeyValuePair<string, object> item in dictionary)
		{
			packs[int.Parse(item.Key)] = GetValue(item.Value);
		}
	}

	internal override PriceType PriceTable
	{
		get
		{
			return PriceType.money2_bonus_packs;
		}
	}
}
