/*
 * Builds a dealer request that posts a shrooms count to buy gold, with its reply read under two
 * user model names.
 */
using Extensions;
using UnityEngine;

internal class BuyGoldPacket : Packet
{
    internal BuyGoldPacket(int count)
    {
        m_form.AddField("shrooms", count);
    }

    internal override string GetAddUrl()
    {
        return "dealer/buy_gold/";
    }

    internal override string GetModelName()
    {
        return "current_user;user";
    }
}
