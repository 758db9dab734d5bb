/// <summary>
/// Turns each entry of the received dictionary into an InstanceInfo and indexes it by its set
/// value.
/// </summary>
internal class ShroomsCavePricePrice : PriceBase
{
	public System.Collections.Generic.Dictionary<int, InstanceInfo> m_Inst = new System.Collections.Generic.Dictionary<int, InstanceInfo>();

	internal ShroomsCavePricePrice(object o)
	{
		System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)o;
		foreach (System.Collections.Generic.KeyValuePair<string, object> item in dictionary)
		{
			InstanceInfo info = InstanceInfo.Create(item.Key, item.Value);
			// Dictionary.Add throws if two entries share the same set value.
			m_Inst.Add(info.@set, info);
		}
	}

	internal override PriceType PriceTable
	{
		get
		{
			return PriceType.shrooms_cave_instances;
		}
	}
}
