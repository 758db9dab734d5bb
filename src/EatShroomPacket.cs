/// <summary>Eats a shroom to end the fight timer at once, before attacking the opponent with the given id.</summary>
internal class EatShroomPacket : Packet
{
	internal EatShroomPacket(string userId)
	{
		// The opponent id goes in the form field "id".
		m_form.AddField("id", userId);
	}

	internal override string GetAddUrl()
	{
		return "fight/eat_shroom/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
