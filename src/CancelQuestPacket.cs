/// <summary>
/// Request with no form fields for the tavern cancel-quest endpoint, naming two semicolon-separated
/// models.
/// </summary>
internal class CancelQuestPacket : Packet
{
	internal CancelQuestPacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "tavern/cancel_quest/";
	}

	internal override string GetModelName()
	{
		return "user;current_user";
	}
}
