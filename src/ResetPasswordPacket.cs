internal class ResetPasswordPacket : Packet
{
    internal ResetPasswordPacket(string mail)
    {
        m_form.cnv("mail", mail);
    }

    internal override string GetAddUrl()
    {
        return "player/reset_password/";
    }

    internal override string GetModelName()
    {
        return "sent";
    }
}
