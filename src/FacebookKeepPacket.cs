/// <summary>After the Facebook login found two heroes: keeps the hero with the given user id for this device and account.</summary>
internal class FacebookKeepPacket : Packet
{
	internal FacebookKeepPacket(string userId)
	{
		// The server reads the hero to keep from the "id" field.
		m_form.AddField("id", userId);
	}

	internal override string GetAddUrl()
	{
		return "player/facebook_keep/";
	}

	internal override string GetModelName()
	{
		// Two model names, split by the semicolon, for the answer.
		return "current_user;user";
	}
}
