/*
 * Sends a buy-and-use request: the constructor serializes the items into a JSON array and posts it
 * as the "items" field to shop/buy_and_use/.
 */
using System.Collections.Generic;
using UnityEngine;

class UseItemsPacket : Packet
{
    internal UseItemsPacket(List<Item> m_arr)
    {
        string items = "[";

        int i = 0;
        foreach (Item it in m_arr)
        {
            items += it.ToJson();
            // No comma follows the last item, and an empty list sends "[]".
            if (i < m_arr.Count - 1) items += ",";
            i++;
        }

        items += "]";

        if (World.UseDebugLog) Debug.LogError("PacketByAndUse PacketByAndUse ========== " + items);

        this.m_form.AddField("items", items);
    }

    internal override string GetAddUrl()
    {
        return ("shop/buy_and_use/");
    }

    internal override string GetModelName()
    {
        return ("current_user;user");
    }
}
