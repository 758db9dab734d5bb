/// <summary>
/// A dealer request with no parameters, whose reply is read under the url model name.
/// </summary>
internal class MgatesUrlPacket : Packet
{
    internal MgatesUrlPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "dealer/mgates_url/";
    }

    internal override string GetModelName()
    {
        return "url";
    }
}
