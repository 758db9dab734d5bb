/*
 * Packet that sends the device id and the server tag as form fields to the "reinit/" path, for the
 * "user;current_user" model.
 */
using UnityEngine;

using IxtaFen;
class ReinitPacket : Packet
{

    internal ReinitPacket()
    {
        m_form.AddField("device_ID", ServerHandler.GetDeviceUniqueId());
        m_form.AddField("hs", ServerHandler.serverTag);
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
