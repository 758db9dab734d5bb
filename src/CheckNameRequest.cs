/*
 * Sends a name to player/check_name/ and reads the reply under the user_exists model.
 */
using UnityEngine;

internal class CheckNameRequest : Packet
{
	internal CheckNameRequest(string name)
	{
		this.m_form.AddField("name", name);
	}

	internal override string GetAddUrl()
	{
		return "player/check_name/";
	}

	internal override string GetModelName()
	{
		return "user_exists";
	}
}
