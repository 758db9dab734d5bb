/// <summary>
/// Requests one page of the wins rating board, sending the period and page number as form fields.
/// </summary>
class RatingByWinsPacket:Packet
{
	internal RatingByWinsPacket(string periodType,int page)
	{
		m_form.add("period",periodType);
		m_form.add("page",page);
	}
	
	override internal string GetAddUrl()
	{			
		return "info_board/rating_by_wins/";
	}
	
	override internal string GetModelName()
	{
		return "rating_by_wins";		
	}	
}
