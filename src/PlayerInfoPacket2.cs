/// <summary>
/// Requests player info; the object constructor sends its ToString as the id, and the empty
/// constructor sends no id.
/// </summary>
internal class PlayerInfoPacket2 : Packet
{
	internal PlayerInfoPacket2()
	{
	}

	internal PlayerInfoPacket2(object obj)
	{
		m_form.AddField("id", obj.ToString());
	}

	internal override string GetAddUrl()
	{
		return "player/info/";
	}

	internal override string GetModelName()
	{
		return "current_user;user;player";
	}
}
