/// <summary>
/// A Packet whose added URL path is player/info/.
/// </summary>
internal class PlayerInfoPacket : Packet
{
	internal PlayerInfoPacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "player/info/";
	}
}
