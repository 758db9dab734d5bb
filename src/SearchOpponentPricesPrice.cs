/// <summary>What each way of searching an opponent costs: search type name -> {money1, money2}.</summary>
internal class SearchOpponentPricesPrice : PriceBase
{
	/// <summary>
	/// Index 0 holds money1 and index 1 holds money2; a currency the entry lacks stays 0.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, int[]> costs = new System.Collections.Generic.Dictionary<string, int[]>();

	internal SearchOpponentPricesPrice(object o)
	{
		System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)o;
		foreach (System.Collections.Generic.KeyValuePair<string, object> item in dictionary)
		{
			// Each value must itself be a table, or the cast throws.
			System.Collections.Generic.Dictionary<string, object> price = (System.Collections.Generic.Dictionary<string, object>)item.Value;
			// For example, an entry holding only money2 of 5 gives {0, 5}.
			int[] cost = new int[2];
			if (price.ContainsKey("money1"))
			{
				cost[0] = GetValue(price["money1"]);
			}
			if (price.ContainsKey("money2"))
			{
				cost[1] = GetValue(price["money2"]);
			}
			// Keyed by the search type name as the server sends it.
			costs[item.Key] = cost;
		}
	}

	internal override PriceType PriceTable
	{
		get
		{
			return PriceType.search_opponent_prices;
		}
	}
}
