/*
 * Builds a request for one fight's log by sending the given id as form field "id" to
 * "fight/get_log/".
 */
using UnityEngine;

class PacketGetFightLog : Packet
{
    internal PacketGetFightLog(string figthID)
    {
        bool useDebugLog = World.UseDebugLog;
        // The id is logged as a warning only when debug logging is on.
        if (useDebugLog)
        {
            Debug.LogWarning("PacketGetFightLog ID = " + figthID);
        }
        this.m_form.AddField("id", figthID);
    }

    internal override string GetAddUrl()
    {
        return "fight/get_log/";
    }

    internal override string GetModelName()
    {
        return "fight_log";
    }
}
