/// <summary>The folder a resource link lies in (the part before its first '/'): links are fetched folder by folder.</summary>
internal class bk
{
	internal string name;

	internal bk(string folder)
	{
		name = folder;
	}
}

/// <summary>Orders link folders: numbered folders by number, before named ones, named ones by name.</summary>
internal class bh : System.Collections.Generic.IComparer<bk>
{
	public int Compare(bk x, bk y)
	{
		int a;
		int b;
		bool na = int.TryParse(x.name, out a);
		bool nb = int.TryParse(y.name, out b);
		if (na && nb)
		{
			return a.CompareTo(b);
		}
		if (na != nb)
		{
			return na ? -1 : 1;
		}
		return string.CompareOrdinal(x.name, y.name);
	}
}
