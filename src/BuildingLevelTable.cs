/*
 * Builds static lookup tables of building-level data from a server dictionary keyed by
 * BuildingType names. The constructor walks enum values 12 to 20 and skips gold_treasury and
 * shrooms_treasury at top level. Those two are read only from inside the treasury entry's nested
 * dictionary. InitTbl parses string entries into per-level data, line data and a max level, and
 * reads min_level from dictionary entries. The static getters read the tables afterwards and
 * return null or 0 when a building is absent, so the constructor must run before they give useful
 * results.
 */
using System.Collections.Generic;
using IxtaFen;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

partial class BuildingLevelTable
{
    /// <summary>
    /// Maximum level per building, taken from ServerTbl.GetMaxLvl. It is overwritten on each load.
    /// </summary>
    private static Dictionary<BuildingType, int> TableContructionLevels = new Dictionary<BuildingType, int>();
    /// <summary>
    /// Minimum level needed before a building can be bought, read from "min_level" entries.
    /// </summary>
    private static Dictionary<BuildingType, int> TableContructionLevelsToBuy = new Dictionary<BuildingType, int>();
    /// <summary>
    /// Line data per building. It is added only the first time a building is seen and is not
    /// replaced by later loads.
    /// </summary>
    private static Dictionary<BuildingType, string[]> TableContructionLinesData = new Dictionary<BuildingType, string[]>();
    /// <summary>
    /// Per-building map from level to that level's string key/value data.
    /// </summary>
    private static Dictionary<BuildingType, Dictionary<int, Dictionary<string, string>>> TablesOfContructions = new Dictionary<BuildingType, Dictionary<int, Dictionary<string, string>>>();

    internal BuildingLevelTable(Dictionary<string, object> tbls)
    {
        string _building = string.Empty;
        for (int i = 12; i < 21; i++)
        {
            _building = ((BuildingType) i).ToString();
            if (_building == BuildingType.gold_treasury.ToString())
            {
                continue;
            }
            if (_building == BuildingType.shrooms_treasury.ToString())
            {
                continue;
            }
            // Treasury is the only building whose entry is a nested dictionary holding the
            // sub-tables.
            if (tbls.ContainsKey(_building))
            {
                if (_building == BuildingType.treasury.ToString())
                {
                    Dictionary<string, object> t_tbl = (Dictionary<string, object>)tbls[_building];
                    if (t_tbl.ContainsKey(BuildingType.shrooms_treasury.ToString()))
                        {
                            // The loop counter is saved, set temporarily to 20 for the
                            // shrooms_treasury sub-table, and then restored, so the outer loop
                            // carries on from treasury.
                            int forrib = i;
                            i = 20;
                            _building = ((BuildingType) i).ToString();
                            InitTbl(i, t_tbl, _building);
                            i = forrib;
                            _building = ((BuildingType) i).ToString();
                        }
                    if (t_tbl.ContainsKey(BuildingType.gold_treasury.ToString()))
                    {
                        int forrib = i;
                        // The same save-and-restore is done with index 19 for the gold_treasury
                        // sub-table.
                        i = 19;
                        _building = ((BuildingType) i).ToString();
                        InitTbl(i, t_tbl, _building);
                        i = forrib;
                        _building = ((BuildingType) i).ToString();
                    }
                }
                else
                    {
                        InitTbl(i, tbls, _building);
                    }
            }
            else
            {
                object otherObj;
                tbls.TryGetValue(_building, out otherObj);
                Dictionary<string, object> otherTabls = otherObj as Dictionary<string, object>;
                if (otherTabls != null && otherTabls.ContainsKey("min_level"))
                {
                    TableContructionLevelsToBuy[(BuildingType) i] = (int)otherTabls["min_level"];
                }
            }
        }
    }


    /// <summary>
    /// Returns null for an unknown building. For a known building, a level that is not in its table
    /// makes the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    internal static Dictionary<string, string> GetLevelData(BuildingType bld, int lvl)
    {
        if (TablesOfContructions.ContainsKey(bld))
            return TablesOfContructions[bld][lvl];
        return null;
    }

    internal static string[] GetLinesData(BuildingType bld)
    {
        if (TableContructionLinesData.ContainsKey(bld))
        {
            return TableContructionLinesData[bld];
        }
        return null;
    }

    internal static int GetMinLevel(BuildingType bld)
    {
        if (TableContructionLevelsToBuy.ContainsKey(bld))
        {
            return TableContructionLevelsToBuy[bld];
        }
        return 0;
    }
    

    /// <summary>
    /// A string value is parsed as a full level table by the ServerTbl created for that building.
    /// Any other value is cast to a dictionary and read only for min_level.
    /// </summary>
    private void InitTbl(int idx, Dictionary<string, object> tbls, string b)
    {
        ServerTbl serverTable = ServerTbl.Create((BuildingType) idx);
        if (tbls[b].GetType() == typeof(string))
        {
            TablesOfContructions[(BuildingType) idx] = serverTable.Init((string) tbls[b]);
            if (!TableContructionLinesData.ContainsKey((BuildingType) idx))
            {
                TableContructionLinesData.Add((BuildingType) idx, serverTable.GetLinesData());
            }
            if (!TableContructionLevels.ContainsKey((BuildingType) idx))
            {
                TableContructionLevels.Add((BuildingType) idx, serverTable.GetMaxLvl());
            }
            else
            {
                TableContructionLevels[(BuildingType) idx] = serverTable.GetMaxLvl();
            }
        
        }
        else
        {
            Dictionary<string, object> othTabls = (Dictionary<string, object>)tbls[b];
            if (othTabls.ContainsKey("min_level"))
            {
                // The (int) unbox succeeds only if the boxed value is exactly an int.
                TableContructionLevelsToBuy[(BuildingType) idx] = (int) othTabls["min_level"];
            }
        }
    }
}
