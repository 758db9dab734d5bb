/*
 * Packet for the "player/change_skin_price/" endpoint with model name "price"; its constructor
 * adds no form fields.
 */
using UnityEngine;

internal class ChangeSkinPricePacket : Packet
{
    internal ChangeSkinPricePacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "player/change_skin_price/";
    }

    internal override string GetModelName()
    {
        return "price";
    }
}
