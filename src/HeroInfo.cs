/*
 * Plain data holder for a hero: id, auth token, avatar URL, name, race, gender, level, experience
 * and active state.
 */
using UnityEngine;

class HeroInfo
{
    internal string id;
    internal string authToken;
    internal string avatarUrl;
    internal string name;
    internal CharacterRace race;
    internal Gender gender;
    internal int level;
    internal int experience;
    internal bool isActive;
    /// <summary>
    /// String fields start empty rather than null. Numeric and enum fields keep their defaults.
    /// </summary>
    public HeroInfo()
    {
        id = string.Empty;
        authToken = string.Empty;
        avatarUrl = string.Empty;
        name = string.Empty;
    }
}
