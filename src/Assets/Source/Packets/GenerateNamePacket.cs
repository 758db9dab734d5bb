internal class GenerateNamePacket : Packet
{
    internal GenerateNamePacket(PlayerData ch, int count)
    {
        string gnd = ch.CurrGender == Gender.male ? "m" : "f";
        m_form.cnv("gender", gnd);
        m_form.cnv("cnt", count);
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
