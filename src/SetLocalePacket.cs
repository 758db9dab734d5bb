/// <summary>
/// Packet that posts a locale field to the player set_locale address.
/// </summary>
internal class SetLocalePacket : Packet
{
	internal SetLocalePacket(string locale)
	{
		m_form.AddField("locale",locale);
	}
	
	internal override string GetAddUrl()
	{
		return "player/set_locale/";
	}
	
	internal override string GetModelName()
	{
		return "current_user;user";
	}
}
