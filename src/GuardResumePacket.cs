/// <summary>Renews guard duty for the given number of hours.</summary>
internal class GuardResumePacket : Packet
{
	/// <summary>
	/// hours is not checked here and goes to the server as given.
	/// </summary>
	internal GuardResumePacket(int hours)
	{
		m_form.AddField("hours", hours);
	}

	internal override string GetAddUrl()
	{
		return "guard/resume/";
	}

	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
