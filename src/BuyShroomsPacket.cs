/*
 * Packet for the dealer/buy_shrooms/ request: the constructor passes count under the key "dollars"
 * to m_form.cnv, and the model name is current_user;user.
 */
using UnityEngine;

internal class BuyShroomsPacket : Packet
{
    internal BuyShroomsPacket(int count)
    {
        m_form.cnv("dollars", count);
    }

    internal override string GetAddUrl()
    {
        return "dealer/buy_shrooms/";
    }

    internal override string GetModelName()
    {
        return "current_user;user";
    }
}
