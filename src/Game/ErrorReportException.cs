/*
 * Reports each error message to the server at most once within a 600-second window, tagging it
 * with the player, the device and the current screen. Constructing the exception sends its report
 * at once. A small packet type for a shop regeneration request follows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class ErrorReportException : Exception
{
    /// <summary>
    /// Dedup window in seconds, compared against Time.time.
    /// </summary>
    private const float time = 600f;
    private static Dictionary<string, float> m_Sent;
    public ErrorReportException(string msg) : base(msg)
    {
        // Environment.StackTrace is used because the exception has not been thrown yet and has no
        // trace of its own.
        SentFormattedMSG(msg, Environment.StackTrace);
    }

    static ErrorReportException()
    {
        m_Sent = new Dictionary<string, float>();

    }

    public static void SentFormattedMSG(string msg, string trace)
    {
        if (m_Sent.ContainsKey(msg))
            return;
        Dictionary<string, float> newMSG = new Dictionary<string, float>();

        // Only entries younger than 600 seconds are kept. A message sent at 100 is pruned by any
        // new report after 700, and only then can it be sent again.
        foreach (KeyValuePair<string, float> kvp in m_Sent)
        {
            if ((Time.time - kvp.Value) > time)
                continue;
            newMSG.Add(kvp.Key, kvp.Value);
        }
        m_Sent = null;
        m_Sent = newMSG;
        m_Sent.Add(msg, Time.time);

        string id = string.Empty;
        string name = "<<null>>";
        if (World.Instance != null && World.Instance.Player != null)
        {
            id = World.Instance.Player.m_UserID;
            name = World.Instance.Player.CharName();
        }

        ScreenId sc_id = ScreenId.invalid;


        if (World.GetCurrentScreen() != null)
            sc_id = World.GetCurrentScreen().ScreenID;

        // One '#'-joined payload: OS, user id, character name, device id, screen id, message,
        // trace.
        string server = UnityEngine.SystemInfo.operatingSystem + "#" + id + "#" + name + "#" + ServerHandler.GetDeviceUniqueId() + "#" + sc_id + "#" + msg + "#" + trace;

        ErrorReportPacket packet = new ErrorReportPacket(server);
        ServerHandler.SendPacketWithHandler(packet, null);

    }
}

class RegenerateShopPacket : Packet
{
    public RegenerateShopPacket()
    {
    }

    internal override string GetAddUrl()
  {
      return "shop/regenerate/";
  }
       
    internal override string GetModelName()
  {
      return "merchant";
  }
}
