//=============================================================================

class InitLinkPacket : Packet
{
	//---------------------
	internal InitLinkPacket(string lud)
	{
		// Fills the form through Packet.InitForm with the given lud value instead of adding fields
		// here.
		Packet.InitForm(m_form, lud);
	}
	internal override string GetModelName() 
	{ 
		return "init;link";
	}
	/// <summary>
	/// Returns an empty string for this request's GetHS value.
	/// </summary>
	internal override string GetHS()
	{
		return "";
	}
	internal override string GetAddUrl() 
	{ 
		return "check_resources/"; 
	}
}
//=============================================================================
