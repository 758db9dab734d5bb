partial class ChatMessage
{
	/// <summary>The player's row in a list: the name (green when online) and the button that picks the player (its parameter is the id).</summary>
	internal string GetTableHtml()
	{
		string color = IsOnline ? "#00ff00ff" : "#c0c0c0ff";
		// Every &color, &name and &userID in m_tbl is replaced, and &userID takes the player's
		// Tag.
		return m_tbl.Replace("&color", color).Replace("&name", Name).Replace("&userID", Tag);
	}
}
