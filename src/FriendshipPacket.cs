/*
 * Builds a friendship request packet whose form names the recipient under to_name when the id is
 * -1, and otherwise by id under to, and reports the send path and model name.
 */
using UnityEngine;

class FriendshipPacket : Packet
{
    internal FriendshipPacket(int id, string name)
    {
        if (id == -1)
        {
            m_form.AddField("to_name", name);
        }
        else
        {
            m_form.AddField("to", id);
        }
    }

    internal FriendshipPacket(string id, string name)
    {
        if (id == "-1")
        {
            m_form.AddField("to_name", name);
        }
        else
        {
            m_form.AddField("to", id);
        }
    }

    internal override string GetAddUrl()
    {
        return "player/send_friendship/";
    }

    internal override string GetModelName()
    {
        return "current_user";
    }
}
