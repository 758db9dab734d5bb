/*
 * Sends a client error message as the data field to log_client_error/.
 */
using UnityEngine;

class ErrorReportPacket : Packet
{
	internal ErrorReportPacket(string error_msg)
	{
		m_form.AddField("data",error_msg);
	}
	
	internal override string GetAddUrl() 
	{ 
		return "log_client_error/"; 
	}
}
