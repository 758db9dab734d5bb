/// <summary>
/// Packet that puts the given mail into form field "mail", targets "player/reset_password/" and
/// names model "sent".
/// </summary>
internal class ResetPasswordPacket : Packet
{
    internal ResetPasswordPacket(string mail)
    {
        m_form.AddField("mail", mail);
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
