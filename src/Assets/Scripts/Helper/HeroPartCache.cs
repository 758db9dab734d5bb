/*
 * Groups head parts by gender and race so a character's head can be found from its face ID. Init
 * must run before GetHeadTexture, which picks from those groups using the owning PlayerData's face
 * ID; BuildHeadName formats a name from the same ID.
 */
using System.Collections.Generic;
using UnityEngine;

class HeroPartCache
{
    Dictionary<Gender, Dictionary<CharacterRace, List<HeroPartInfo>>> m_Heads;
    Dictionary<Gender, Dictionary<CharacterRace, List<HeroPartInfo>>> m_Faces;
    PlayerData m_Parent;
    HeroPartInfo[] m_Parts;

    internal HeroPartCache(PlayerData character)
    {
        m_Heads = new Dictionary<Gender, Dictionary<CharacterRace, List<HeroPartInfo>>>();
        m_Faces = new Dictionary<Gender, Dictionary<CharacterRace, List<HeroPartInfo>>>();

        m_Parent = character;
    }

    internal void Init(HeroPartInfo[] _parts)
    {
        m_Parts = _parts;
        // Clearing first lets Init run again without adding the same parts twice.
        m_Faces.Clear();
        foreach (HeroPartInfo part in _parts)
        {
            if (part.m_TypePart != BodyPart.Head)
                continue;
            if (!m_Faces.ContainsKey(part.m_Gender))
                m_Faces[part.m_Gender] = new Dictionary<CharacterRace, List<HeroPartInfo>>();
            if (!m_Faces[part.m_Gender].ContainsKey(part.m_Race))
                m_Faces[part.m_Gender][part.m_Race] = new List<HeroPartInfo>();
            m_Faces[part.m_Gender][part.m_Race].Add(part);
        }
    }

    internal Texture2D GetHeadTexture(Gender gender, CharacterRace race)
    {
        // The face ID is a position in the list, so order follows the array given to Init; a
        // missing key or too-large ID throws.
        return m_Faces[gender][race][m_Parent.GetFaceID()].m_Background;
    }

    internal string BuildHeadName(Gender gender, CharacterRace race)
    {
        string NewFace = m_Parent.GetFaceID().ToString().PadLeft(2, '0');

        var gend = gender.ToString();
        var rac = race == CharacterRace.human ? "hum" : race.ToString();

        // With race human and face ID 3 this gives gender name, then "_hum_03_head".
        string faceName = gend + "_" + rac + "_" + NewFace + "_head";

        return faceName;
    }
}
