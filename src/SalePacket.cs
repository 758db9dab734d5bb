/*
 * Sends a shop sale request: the constructor joins the server ids of the non-null items with
 * commas and posts them as the "ids" field to shop/sale/.
 */
using System.Collections.Generic;
using UnityEngine;

class SalePacket : Packet
{
    internal SalePacket(List<Item> _m_arr)
    {
        string ids = string.Empty;


        int i = 0;
        // Nulls are filtered out first so that the comma test counts only real items; ids 12, null
        // and 15 give "12,15".
        List<Item> new_list = new List<Item>();
        foreach (Item it in _m_arr)
        {
            if (it != null) new_list.Add(it);
        }

        i = 0;
        foreach (Item it in new_list)
        {
            ids += it.serverId;
            if (i < new_list.Count - 1) ids += ",";
            i++;
        }

        if (World.UseDebugLog) Debug.LogError("IDS ----- " + ids);

        this.m_form.AddField("ids", ids);
    }

    internal override string GetAddUrl()
    {
        return ("shop/sale/");
    }

    internal override string GetModelName()
    {
        return ("user;current_user");
    }
}
