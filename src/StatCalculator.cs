/*
 * Stat calculator: it keeps points per skill type, starting at zero, and computes a stat for a
 * level. Below level 7 the value is 1. From level 7 on, it is (level - 5) raised to a per-skill
 * exponent and floored.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class StatCalculator
{
    private const int START_LEVEL_FOR_ENEMIES = 5;

    private int m_Points = 0;
    private Dictionary<SkillType, int> m_TableStats;
    private int m_backUpValueBasicStat;
    internal StatCalculator()
    {
        m_TableStats = new Dictionary<SkillType, int>();
        // Creates entries for skill types 1 to 6, each at 0 points. GetStatPoints throws for any
        // other key.
        for (int i = 1; i <= 6; ++i)
        {
            m_TableStats.Add((SkillType)i, 0);
        }
    }


    private float GetBasePow(SkillType id)
    {
        switch (id)
        {
            case SkillType.agility: return 2.3f;
            case SkillType.attack: return 2.6f;
            case SkillType.defence: return 2.35f;
            case SkillType.health: return 2.45f;
            case SkillType.luck: return 2.5f;

            // Any other skill type gets exponent 0, so its stat is (lvl - 5)^0 = 1 from level 7
            // onward.
            default: return 0;
        }
    }

    internal int GetStatPoints(SkillType id)
    {
        return m_TableStats[id];
    }
    
    internal int CalculateStat(SkillType id, int lvl) 
    {
        // Example: attack at level 7 gives 2^2.6 ≈ 6.06, which floors to 6. Health at level 10
        // gives 5^2.45 ≈ 51.6, which floors to 51.
        if (lvl < 7)//START_LEVEL_FOR_ENEMIES+2
        {
            return 1;
        }
        else
        {
            float temp = Mathf.Pow(lvl - START_LEVEL_FOR_ENEMIES, GetBasePow(id));
            int tempi = Mathf.FloorToInt(temp);
            return tempi;
        }
    }
}
