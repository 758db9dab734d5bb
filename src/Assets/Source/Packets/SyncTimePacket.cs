/// <summary>
/// Синхронизация времени клиента с сервером
/// </summary>
internal class SyncTimePacket : Packet
{
    public SyncTimePacket()
    {
    }

    /// <summary>
    /// Only the URL suffix is overridden; other members keep the base behaviour.
    /// </summary>
    internal override string GetAddUrl()
    {
        return "sync_time/";
    }
}
