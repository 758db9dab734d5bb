/*
 * Requests one page of the money rating board for a period, sending period and page as form
 * fields.
 */
using UnityEngine;

class RatingByMoneyPacket:Packet
{
	internal RatingByMoneyPacket(string periodType,int page)
	{
		// Echoes both arguments when debug logging is on.
		if(World.UseDebugLog)
		{
			Debug.LogWarning(periodType+"  "+page);
		}
		m_form.add("period",periodType);
		m_form.add("page",page);
	}
	
	override internal string GetAddUrl()
	{			
		return "info_board/rating_by_money/";
	}
	
	override internal string GetModelName()
	{
		return "rating_by_money";		
	}	
}
