/*
 * A request with no parameters for shop items, whose reply is read under the merchant model.
 */
using Extensions;

internal class ShopItemsPacket : Packet
{
    internal ShopItemsPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "shop/items/";
    }

    internal override string GetModelName()
    {
        return "merchant";
    }
}
