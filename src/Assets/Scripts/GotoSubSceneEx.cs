/*
 * Serializable settings for switching to a screen: a target ScreenId plus Use, DestroyPrev,
 * SavePrev and Dialog flags, with the first three starting true. The settings round-trip either as
 * binary or as semicolon-terminated text. Both formats carry the screen id and the first three
 * flags, in the same order.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

[Serializable]
class GotoSubSceneEx
{
    [SerializeField]
    public ScreenId m_Screen;
    
    [SerializeField]
    public Boolean m_Use;
    
    [SerializeField]
    public Boolean m_DestroyPrev;
    
    [SerializeField]
    public Boolean m_SavePrev;
    
    [SerializeField]
    public Boolean m_Dialog;

    public GotoSubSceneEx()
    {
        m_Use = true;
        m_DestroyPrev = true;
        m_SavePrev = true;
    }

    internal void SaveToFile(BinaryWriter bw)
    {
        bw.Write((int)m_Screen);
        bw.Write(m_Use);
        bw.Write(m_DestroyPrev);
        bw.Write(m_SavePrev);
    }

    internal void SaveToText(StringBuilder bw)
    {
        // Example: screen 3 with all three flags true appends "3;True;True;True;".
        bw.Append(((int)m_Screen).ToString() + ";");
        bw.Append(m_Use.ToString() + ";");
        bw.Append(m_DestroyPrev.ToString() + ";");
        bw.Append(m_SavePrev.ToString() + ";");
    }

    /// <summary>
    /// Reads four entries starting at begin and leaves begin just past them, so a begin of 0
    /// becomes 4 and the next reader can continue. int.Parse and bool.Parse throw on malformed
    /// text; bool.Parse accepts the "True"/"False" that SaveToText writes.
    /// </summary>
    internal void LoadFromStrings(String[] arr, ref int begin)
    {
        m_Screen = (ScreenId)(int.Parse(arr[begin++]));
        m_Use =  bool.Parse(arr[begin++]);
        m_DestroyPrev = bool.Parse(arr[begin++]);
        m_SavePrev = bool.Parse(arr[begin++]);
    }
    
    internal void LoadFromFile(BinaryReader bw)
    {
        m_Screen = (ScreenId)bw.ReadInt32();
        m_Use = bw.ReadBoolean();
        m_DestroyPrev = bw.ReadBoolean();
        m_SavePrev = bw.ReadBoolean();
    }
}
