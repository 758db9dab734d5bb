/// <summary>The folder a resource link lies in (the part before its first '/'): links are fetched folder by folder.</summary>
internal class LinkFolder
{
	internal string name;

	internal LinkFolder(string folder)
	{
		name = folder;
	}
}

/// <summary>Orders link folders: numbered folders by number, before named ones, named ones by name.</summary>
internal class LinkFolderComparer : System.Collections.Generic.IComparer<LinkFolder>
{
	public int Compare(LinkFolder x, LinkFolder y)
	{
		int a;
		int b;
		bool na = int.TryParse(x.name, out a);
		bool nb = int.TryParse(y.name, out b);
		if (na && nb)
		{
			// Numeric order, so "2" comes before "10", where ordinal order would put "10" first.
			return a.CompareTo(b);
		}
		if (na != nb)
		{
			// Numbered folders come before named ones, e.g. "10" before "art".
			return na ? -1 : 1;
		}
		return string.CompareOrdinal(x.name, y.name);
	}
}
