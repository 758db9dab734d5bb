/*
 * Builds a request that posts the given items' artid values as one comma-separated "ids" form
 * field to shop/use/.
 */
using System.Collections.Generic;
using UnityEngine;

internal class UseItemsPacket2 : Packet
{
  internal UseItemsPacket2(List<Item> items)
  {
    string query = string.Empty;
    // Commas go only between entries: artids 5, 9 and 12 give "5,9,12", and an empty list sends an
    // empty string.
    for (int i = 0; i < items.Count; i++)
    {
      query += items[i].artid;
      if (i < items.Count - 1)
      {
        query += ",";
      }
    }

    //............
    if (World.UseDebugLog)
    {
      Debug.LogError(" use query======== " + query);
    }
    //............
    m_form.AddField("ids", query);
  }

  internal override string GetAddUrl()
  {
    return "shop/use/";
  }

  internal override string GetModelName()
  {
    return "current_user;user";
  }
}
