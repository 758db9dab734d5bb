/// <summary>
/// Requests generated names: sends "m" for a male player and "f" for any other gender, plus the
/// count, to player/generate_name/.
/// </summary>
internal class GenerateNamePacket : Packet
{
    internal GenerateNamePacket(PlayerData ch, int count)
    {
        string gnd = ch.CurrGender == Gender.male ? "m" : "f";
        m_form.AddField("gender", gnd);
        m_form.AddField("cnt", count);
    }

    internal override string GetAddUrl()
    {
        return "player/generate_name/";
    }

    internal override string GetModelName()
    {
        return "name;generated_names";
    }
} //GenerateNamePacket
