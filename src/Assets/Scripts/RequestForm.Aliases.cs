/// <summary>The other names packets write for AddField.</summary>
partial class RequestForm
{
	/// <summary>
	/// Every alias here passes straight to the AddField overload of the same value type and adds
	/// nothing of its own.
	/// </summary>
	internal void cnv(string Key, string Val)
	{
		AddField(Key, Val);
	}

	internal void cnv(string Key, int Val)
	{
		AddField(Key, Val);
	}

	internal void add(string Key, string Val)
	{
		AddField(Key, Val);
	}

	internal void add(string Key, int Val)
	{
		AddField(Key, Val);
	}

	internal void Set(string Key, string Val)
	{
		AddField(Key, Val);
	}
}
