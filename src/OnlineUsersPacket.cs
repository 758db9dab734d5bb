/// <summary>
/// Requests one page of online users from info_board/users_online/, with the reply read under model
/// name online.
/// </summary>
internal class OnlineUsersPacket : Packet
{
	internal OnlineUsersPacket(int page)
	{
		m_form.AddField("page", page);
	}

	internal override string GetAddUrl()
	{
		return "info_board/users_online/";
	}

	internal override string GetModelName()
	{
		return "online";
	}
}
