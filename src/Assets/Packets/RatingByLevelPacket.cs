/// <summary>
/// Requests one page of the level rating board, sending only the page number in the form.
/// </summary>
class RatingByLevelPacket:Packet
{
	internal RatingByLevelPacket(int page)
	{
		m_form.add("page",page);
	}
	
	override internal string GetAddUrl()
	{			
		return "info_board/rating_by_level/";
	}
	
	override internal string GetModelName()
	{
		return "rating_by_level";		
	}	
}
