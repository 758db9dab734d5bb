/// <summary>Starts the tavern quest with the given id.</summary>
internal class StartQuestPacket : Packet
{
	internal StartQuestPacket(int quest)
	{
		// The quest id is sent as the form field "id".
		m_form.AddField("id", quest);
	}

	internal override string GetAddUrl()
	{
		return "tavern/start_quest/";
	}

	internal override string GetModelName()
	{
		return "user;current_user";
	}
}
