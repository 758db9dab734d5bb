/// <summary>Column titles of the building cost tables: a title holds [loc:N] tags standing for locale strings.</summary>
internal static class CostTableTitles
{
	/// <summary>
	/// Each [loc:N] tag becomes Locale.GetText(N). A tag with no number or extra parts becomes
	/// empty, and an unclosed "[loc" stops the loop. Equal tags are all replaced in one pass. For
	/// example "[loc:5] cost" gives text 5 followed by " cost".
	/// </summary>
	internal static string GetTitleContent(string title)
	{
		string text = title;
		int start = text.IndexOf("[loc");
		while (start >= 0)
		{
			int end = text.IndexOf("]", start);
			if (end < 0)
			{
				break;
			}
			string tag = text.Substring(start, end - start + 1);
			string[] parts = tag.Replace("[", string.Empty).Replace("]", string.Empty).Split(':');
			int id;
			string value = parts.Length == 2 && int.TryParse(parts[1], out id) ? Locale.GetText(id) : string.Empty;
			text = text.Replace(tag, value);
			start = text.IndexOf("[loc");
		}
		return text.Trim();
	}
}
