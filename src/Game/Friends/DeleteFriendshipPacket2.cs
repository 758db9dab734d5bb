/// <summary>
/// Request that sends the given id as the form field "with" to the delete-friendship endpoint,
/// naming current_user.
/// </summary>
internal class DeleteFriendshipPacket2 : Packet
{
	internal DeleteFriendshipPacket2(int id)
	{
		this.m_form.AddField("with", id);
	}

	internal override string GetAddUrl()
	{
		return "player/delete_friendship/";
	}

	internal override string GetModelName()
	{
		return "current_user";
	}
}
