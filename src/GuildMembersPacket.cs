/// <summary>Asks for the members of the guild with the given id.</summary>
internal class GuildMembersPacket : Packet
{
	/// <summary>
	/// GuildScreen reads the reply as a list of member dictionaries.
	/// </summary>
	internal GuildMembersPacket(int guild)
	{
		m_form.AddField("id", guild);
	}

	internal override string GetAddUrl()
	{
		return "guild/members/";
	}

	internal override string GetModelName()
	{
		return "guild_members";
	}
}
