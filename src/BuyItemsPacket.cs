/*
 * Sends a shop purchase request: the constructor serializes the items into a JSON array and posts
 * it as the "items" field to shop/buy/.
 */
using System.Collections.Generic;
using UnityEngine;

class BuyItemsPacket : Packet
{
    internal BuyItemsPacket(List<Item> items)
    {
        string items_param = "[";

        int i = 0;
        foreach (Item it in items)
        {
            items_param += it.ToJson();
            // A comma follows every item except the last, and an empty list yields "[]".
            if (i < items.Count - 1) items_param += ",";
            i++;
        }

        items_param += "]";

        if (World.UseDebugLog) Debug.LogError("PacketBuyItems " + items_param);

        this.m_form.AddField("items", items_param);
    }

    internal override string GetAddUrl()
    {
        return ("shop/buy/");
    }

    internal override string GetModelName()
    {
        return ("current_user;user");
    }
}
