/// <summary>Asks the arena for an opponent: a random one, or the one with the given id or name.</summary>
internal class FindOpponentPacket : Packet
{
	internal FindOpponentPacket(SearchType type, string value)
	{
		// The type goes as the enum's name. A value is added only for id, for name, and for random
		// when it is not null.
		m_form.AddField("type", type.ToString());
		if (type == SearchType.id)
		{
			m_form.AddField("id", value);
		}
		if (type == SearchType.name)
		{
			m_form.AddField("name", value);
		}
		if (type == SearchType.random && value != null)
		{
			// the skill search's strength: weak, even or strong
			m_form.AddField("strength", value);
		}
	}

	internal override string GetAddUrl()
	{
		return "fight/find_opponent/";
	}

	internal override string GetModelName()
	{
		return "opponent";
	}
}
