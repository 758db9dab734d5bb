using System.Collections.Generic;

/// <summary>One shrooms cave instance of the price table: its set number and the server's fields for it.</summary>
internal class InstanceInfo
{
	internal int @set;
	internal Dictionary<string, object> info;

	/// <summary>
	/// The key must parse as an int and the value must be a string-keyed table, or this throws.
	/// </summary>
	internal static InstanceInfo Create(string key, object value)
	{
		InstanceInfo inst = new InstanceInfo();
		inst.@set = int.Parse(key);
		inst.info = (Dictionary<string, object>)value;
		return inst;
	}
}
