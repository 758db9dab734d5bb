/*
 * Request packet for the player prices endpoint; it reads its fixed URL from a field set in the
 * constructor.
 */
using IxtaFen;

internal class PricesRequest : Packet
{
    private string url;

    internal PricesRequest() {
        url = string.Empty;
        url = "player/prices/";
    }

    internal override string GetAddUrl() {
        return url;
    }

    internal override string GetModelName() {
        return "events;prices";
    }
}
