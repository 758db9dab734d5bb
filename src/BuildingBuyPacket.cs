/// <summary>
/// Packet carrying the given name in form field "building", with "mansion/buy/" as its add URL and
/// "userbuilding" as its model name.
/// </summary>
internal class BuildingBuyPacket : Packet
{
    internal BuildingBuyPacket(string _name) : base()
    {
        this.m_form.AddField("building", _name);
    }

    internal override string GetAddUrl()
    {
		
        return "mansion/buy/";
    }

    internal override string GetModelName()
    {
		
        return "userbuilding";
    }
}
