// The entry as rows of the HTML list: its name, then each value on a row of its own.
partial class TextListEntry
{
	internal string ToHtml()
	{
		// One row per value. An empty Values list gives the name row only.
		string html = "<h><t font=font_6;text=" + Name + ";><f></h>";
		for (int i = 0; i < Values.Count; i++)
		{
			html += "<h><t font=font_4;text=" + Values[i] + ";><f></h>";
		}
		return html;
	}
}
