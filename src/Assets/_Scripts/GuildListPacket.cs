/*
 * Posts the referral value as a form field to guild/list/ and names "current_user;user" as its
 * model.
 */
using UnityEngine;

/// <summary>
/// Запрос списка гильдий
/// </summary>
internal class GuildListPacket : Packet
{
    internal GuildListPacket(string referral)
    {
        m_form.AddField("referral", referral);
    }

    internal override string GetAddUrl()
    {
        return "guild/list/";
    }

    internal override string GetModelName()
    {
        return "current_user;user";
    }
}
