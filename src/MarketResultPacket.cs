/*
 * Sends signed market purchase data and its signature to the dealer's shrooms-market path, with
 * the reply read as an events market result.
 */
using Extensions;
using UnityEngine;

internal class MarketResultPacket : Packet
{
    internal MarketResultPacket(string singData, string signature)
    {
        m_form.cnv("data", singData);
        m_form.cnv("signature", signature);
    }

    internal override string GetAddUrl()
    {
        return "dealer/buy_shrooms_market/";
    }

    internal override string GetModelName()
    {
        return "events;market_result";
    }
}
