using System.Collections.Generic;

/// <summary>Buys skill levels: for each skill (attack, defence, agility, health, luck) the levels bought.</summary>
internal class SkillsUpPacket : Packet
{
	internal SkillsUpPacket(Dictionary<SkillType, int> levels)
	{
		foreach (KeyValuePair<SkillType, int> skill in levels)
		{
			// Field names come from SkillType.ToString(), so renaming an enum member changes what
			// the server receives.
			m_form.AddField(skill.Key.ToString(), skill.Value);
		}
	}

	internal override string GetAddUrl()
	{
		return "player/skills_up/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
