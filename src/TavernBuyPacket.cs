/// <summary>
/// Packet that posts the given beer id as form field id to tavern/buy/.
/// </summary>
internal class TavernBuyPacket : Packet
{
	internal TavernBuyPacket(int idBeer)
	{
		m_form.AddField("id", idBeer);
	}

	internal override string GetAddUrl()
	{
		return "tavern/buy/";
	}
}
