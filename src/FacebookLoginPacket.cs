/// <summary>Joins the player to the Facebook account with the given id and access token.</summary>
internal class FacebookLoginPacket : Packet
{
	internal FacebookLoginPacket(string id, string token)
	{
		m_form.AddField("fb_id", id);
		m_form.AddField("token", token);
	}

	internal override string GetAddUrl()
	{
		return "player/facebook_login/";
	}

	internal override string GetModelName()
	{
		// Two model names, split by the semicolon, for the answer.
		return "facebook_user;facebook_users";
	}
}
