/// <summary>
/// Requests the tavern quest list, with the reply read under model name quests.
/// </summary>
internal class TavernQuestsPacket : Packet
{
	internal TavernQuestsPacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "tavern/list/";
	}

	internal override string GetModelName()
	{
		return "quests";
	}
}
