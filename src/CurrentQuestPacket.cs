/// <summary>
/// Request with no form fields for the tavern current-quest endpoint, naming the current_quest
/// model.
/// </summary>
internal class CurrentQuestPacket : Packet
{
	internal CurrentQuestPacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "tavern/current_quest/";
	}

	internal override string GetModelName()
	{
		return "current_quest";
	}
}
