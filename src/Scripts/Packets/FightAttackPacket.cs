/// <summary>
/// Fight attack request: a null or empty id is put in the form as "0"; returns the URL part
/// fight/attack/ and the model name string fight_log;user.
/// </summary>
class FightAttackPacket : Packet
{
	internal FightAttackPacket(string id)
	{
		if (id == null || id == string.Empty)
		{
			id = "0";
		}
		
		m_form.Set("id", id);
	}

	internal override string GetAddUrl()
	{
		return "fight/attack/";
	}

	internal override string GetModelName()
	{
		return "fight_log;user";
	}


}
