/*
 * Supplies the packet layer with the bartender resource's add path and model name.
 */
using UnityEngine;

class BartenderPacket : Packet
{
    internal BartenderPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return ("tavern/bartender/");
    }

    internal override string GetModelName()
    {
        return ("bartender");
    }
}
