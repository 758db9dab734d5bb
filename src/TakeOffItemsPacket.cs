/*
 * Sends the server ids of the listed items to the shop take-off path as a single comma-separated
 * field.
 */
using System.Collections.Generic;
using Extensions;
using UnityEngine;

internal class TakeOffItemsPacket : Packet
{
    internal TakeOffItemsPacket(List<Item> lst)
    {
        string str = string.Empty;
        for (int i = 0; i < lst.Count; i++)
        {
            str = str + lst[i].serverId;
            // A comma follows every id except the last, so ids 4, 7 and 9 give "4,7,9". An empty
            // list sends an empty string.
            if (i < (lst.Count - 1))
            {
                str = str + ",";
            }
        }
        m_form.AddField("ids", str);
    }

    internal override string GetAddUrl()
    {
        return "shop/take_off/";
    }

    internal override string GetModelName()
    {
        return "current_user;user";
    }
}
