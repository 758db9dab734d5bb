using UnityEngine;

using IxtaFen;
class ReinitPacket : Packet
{

    internal ReinitPacket()
    {
        m_form.cnv("device_ID", ServerHandler.GetDeviceUniqueId());
        m_form.cnv("hs", ServerHandler.serverTag);
    }


    internal override string GetModelName()
    {
        return "user;current_user";
    }

    internal override string GetAddUrl()
    {
        return "reinit/";
    }
}
