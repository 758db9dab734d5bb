/// <summary>
/// Reads a skin-change price from the nested "price" dictionary: money1 goes into cost_[0] and
/// money2 into cost_[1], and each stays 0 when absent; a missing "price" key throws
/// KeyNotFoundException.
/// </summary>
internal class ChangeSkinPrice : PriceBase
{
	public int[] cost_ = new int[2];

	internal ChangeSkinPrice(object o)
	{
		System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)o;
		System.Collections.Generic.Dictionary<string, object> dictionary2 = (System.Collections.Generic.Dictionary<string, object>)dictionary["price"];
		if (dictionary2.ContainsKey("money1"))
		{
			cost_[0] = GetValue(dictionary2["money1"]);
		}
		if (dictionary2.ContainsKey("money2"))
		{
			cost_[1] = GetValue(dictionary2["money2"]);
		}
	}

	internal override PriceType PriceTable
	{
		get
		{
			return PriceType.change_skin_price;
		}
	}
}
