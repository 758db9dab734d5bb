/*
 * A request with no parameters for the player items path, whose reply is read as the current user.
 */
using Extensions;

internal class PlayerItemsPacket : Packet
{
    internal PlayerItemsPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "player/items/";
    }

    internal override string GetModelName()
    {
        return "current_user";
    }
}
