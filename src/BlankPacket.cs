/// <summary>
/// The empty request: tells the server the current screen and brings back the player's state and new events.
/// It runs in the background (ServerHandler takes no lock for it): no spinner.
/// </summary>
internal class BlankPacket : Packet
{
	internal BlankPacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "blank/";
	}

	internal override bool IsSendSpinner()
	{
		return false;
	}

	/// <summary>
	/// Two model names, split by ';'.
	/// </summary>
	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
