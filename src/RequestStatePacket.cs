/// <summary>Asks for the player's whole state again.</summary>
internal class RequestStatePacket : Packet
{
	internal RequestStatePacket()
	{
	}

	internal override string GetAddUrl()
	{
		// Sent with no form fields; the path alone selects the request.
		return "player/state/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
