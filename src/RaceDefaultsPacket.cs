/// <summary>
/// Requests default race parameters from player/races_default_params/ with model name races;race
/// and adds no form fields.
/// </summary>
class RaceDefaultsPacket : Packet
{
	public RaceDefaultsPacket()
	{
	}
	internal override string GetAddUrl() 
	{ 
		return "player/races_default_params/";
	}
	internal override string GetModelName()
	{
		return "races;race";
	}
}
