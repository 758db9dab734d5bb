/*
 * Requests a confirmation mail through player/send_confirmation_mail/ with model name
 * current_user;user and no form fields.
 */
using UnityEngine;

class SendMailConfirmPacket : Packet
{
	#region Common method.
	public SendMailConfirmPacket()
	{
	}

	internal override string GetAddUrl() 
	{ 
		return "player/send_confirmation_mail/"; 
	}
	
	internal override string GetModelName()
	{
		return "current_user;user";
	}
	#endregion
}
