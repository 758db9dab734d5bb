/*
 * Turns a building's semicolon-separated cost table into row data for display and for level
 * lookups. GetCostData gets the lines through GetLines and reads the first line as column keys and
 * the second as titles. Each later line is stored twice: split raw in Table, and formatted by
 * BuildHtmlRow in HTMLTable, both keyed by row index from zero. GetTableValues rebuilds this data
 * on every call and returns one row's raw values plus its formatted cost cell. GetBuildingShares
 * is a separate lookup of percentage splits per building type.
 */
using System;
using System.Collections.Generic;
using System.IO;

    public class BuildingCostTable
    {
        /// <summary>
        /// Parsed table for one building. Table and HTMLTable use the same row keys, so row n in
        /// each comes from the same source line.
        /// </summary>
        public class CostData
        {
            public Dictionary<int, List<string>> HTMLTable;
            public Dictionary<int, List<string>> Table;
            public List<string> Titles;

            public CostData()
            {
                this.HTMLTable = new Dictionary<int, List<string>>();
                this.Table = new Dictionary<int, List<string>>();
                this.Titles = new List<string>();
            }
        }

        public BuildingCostTable()
        {
        }

        /// <summary>
        /// Returns fixed percentage shares for the building, and every listed type's values add up
        /// to 100; for example, stable gives 30, 35 and 35. A type not in the switch gets an empty
        /// list.
        /// </summary>
        internal static List<float> GetBuildingShares(BuildingType bld)
        {
            List<float> list = new List<float>();
            switch (bld)
            {
                case BuildingType.golden_mine:
                    list.Add(20f);
                    list.Add(40f);
                    list.Add(40f);
                    return list;

                case BuildingType.landscape:
                    list.Add(15f);
                    list.Add(35f);
                    list.Add(25f);
                    list.Add(25f);
                    return list;

                case BuildingType.stable:
                    list.Add(30f);
                    list.Add(35f);
                    list.Add(35f);
                    return list;

                case BuildingType.tower:
                    list.Add(15f);
                    list.Add(35f);
                    list.Add(25f);
                    list.Add(25f);
                    return list;

                case BuildingType.wall:
                    list.Add(20f);
                    list.Add(40f);
                    list.Add(40f);
                    return list;

                case BuildingType.cage:
                    list.Add(15f);
                    list.Add(35f);
                    list.Add(25f);
                    list.Add(25f);
                    return list;

                case BuildingType.road:
                    list.Add(15f);
                    list.Add(30f);
                    list.Add(30f);
                    list.Add(25f);
                    return list;

                case BuildingType.gold_treasury:
                    list.Add(15f);
                    list.Add(30f);
                    list.Add(30f);
                    list.Add(25f);
                    return list;

                case BuildingType.shrooms_treasury:
                    list.Add(15f);
                    list.Add(30f);
                    list.Add(30f);
                    list.Add(25f);
                    return list;
            }
            return list;
        }

        /// <summary>
        /// The path is built on both branches but is only read when fromfile is true; otherwise the
        /// lines come from BuildingLevelTable instead of the cached file.
        /// </summary>
        public static string[] GetLines(BuildingType bld, bool fromfile)
        {
            string path = GetTablePath(bld);
            string[] lines = null;
            if (fromfile)
            {
                lines = File.ReadAllLines(path);
            }
            else
            {
                lines = BuildingLevelTable.GetLinesData(bld);
            }
            return lines;
        }

        /// <summary>
        /// Reads through GetLines with fromfile set to false, so the cached file is not consulted
        /// here.
        /// </summary>
        public static CostData GetCostData(BuildingType bld)
        {
            CostData costData = new CostData();
            string[] lines = GetLines(bld, false);

            if (lines == null)
            {
                ErrorReportException error = new ErrorReportException("lines == null");
                return null;
            }

            if (lines.Length > 0)
            {
                // The first line holds one key per column; BuildHtmlRow checks these keys for
                // "percent" to decide which cells get a % sign.
                List<string> capacityList = new List<string>(lines[0].Split(new char[] { ';' }));
                string[] titles = lines[1].Split(new char[] { ';' });
                costData.Titles = new List<string>();

                // Blank titles are dropped, but the titles that are kept are stored untrimmed.
                foreach (string title in titles)
                {
                    if (title.Trim() != string.Empty)
                    {
                        costData.Titles.Add(title);
                    }
                }

                // Data rows start at the third line, so that line becomes row 0; GetTableValues
                // treats this row index as the level.
                for (int i = 2; i < lines.Length; i++)
                {
                    costData.Table.Add(i - 2, new List<string>(lines[i].Split(new char[] { ';' })));

                    costData.HTMLTable.Add(i - 2, BuildHtmlRow(lines[i], capacityList, bld));
                }
            }
            return costData;
        }

        /// <summary>
        /// Formats one data line into display cells by column index. Walls merge columns 1 and 2
        /// into one cell, and the last two columns are merged into one cost cell, so the result is
        /// shorter than the raw row.
        /// </summary>
        private static List<string> BuildHtmlRow(string line, List<string> titles, BuildingType bld)
        {
            string[] collection = line.Split(new char[] { ';' });
            List<string> list = new List<string>();
            for (int i = 0; i < collection.Length; i++)
            {
                string str = collection[i].Trim();

                // For walls, column 2 is a bonus appended to column 1: "50" and "10" give "50 +
                // 10%", and a bonus of "0" leaves just "50". The extra increment skips the bonus
                // column that was just used.
                if ((bld == BuildingType.wall) && (i == 1))
                {
                    string bonus = collection[i + 1].Trim();
                    if (bonus != "0")
                    {
                        str = str + " + " + bonus + "%";
                    }

                    list.Add(str);
                    i++;
                }
                else
                {
                    // At the second-to-last column, the last two values are read as gold and
                    // shroom costs, combined into one cell, and the loop ends. A "-" in the first
                    // of them gives "-", "0;0" gives "0", "0;30" gives "30 [i:i_shroo]", "150;0"
                    // gives "150 [i:i_gold]", and "150;30" gives both tagged values.
                    if (i == (collection.Length - 2))
                    {
                        if (collection[i].Trim() == "-")
                        {
                            list.Add("-");
                            break;
                        }

                        if ((collection[i].Trim() == "0") && (collection[i + 1].Trim() == "0"))
                        {
                            list.Add("0");
                            break;
                        }

                        if ((collection[i].Trim() == "0") && (collection[i + 1].Trim() != "0"))
                        {
                            list.Add(collection[i + 1].Trim() + " [i:i_shroo]");
                            break;
                        }

                        if ((collection[i].Trim() != "0") && (collection[i + 1].Trim() == "0"))
                        {
                            list.Add(collection[i].Trim() + " [i:i_gold]");
                            break;
                        }

                        if ((collection[i].Trim() != "0") && (collection[i + 1].Trim() != "0"))
                        {
                            list.Add(collection[i].Trim() + " [i:i_gold] " + collection[i + 1].Trim() + " [i:i_shroo]");
                            break;
                        }
                    }

                    // The key is lowercased before the match, so a key containing "percent" in any
                    // letter case adds the sign.
                    if (titles[i].ToLower().Contains("percent"))
                    {
                        str = str + "%";
                    }

                    list.Add(str);
                }
            }
            return list;
        }

        /// <summary>
        /// Replaces each title in place with the text from CostTableTitles, so the caller's own
        /// list is changed.
        /// </summary>
        private static void LocalizeTitles(List<string> titleList)
        {
            for (int i = 0; i < titleList.Count; i++)
            {
                titleList[i] = CostTableTitles.GetTitleContent(titleList[i]);
            }
        }

        /// <summary>
        /// For example, BuildingType.wall maps to "&lt;cached dir&gt;/wall_costs.txt".
        /// </summary>
        public static string GetTablePath(BuildingType bld)
        {
            return (ResourcesProc.GetCachedDirectory() + "/" + bld.ToString() + "_costs.txt");
        }

        /// <summary>
        /// Returns null when curr_lvl is not below the row count. Otherwise keys 0 to n-1 hold the
        /// raw row values and key n holds the last formatted cell. For example, "1;200;0;150;30"
        /// yields keys 0 to 4 from the raw parts and key 5 = "150 [i:i_gold] 30 [i:i_shroo]".
        /// </summary>
        public static Dictionary<int, string> GetTableValues(BuildingType bld, int curr_lvl)
        {
            CostData costData = GetCostData(bld);
            if (costData.Table.Count <= curr_lvl) return null;

            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            List<string> list = costData.Table[curr_lvl];
            for (int i = 0; i < list.Count; i++)
            {
                dictionary.Add(i, list[i]);

                if (i == (list.Count - 1))
                {
                    // The last formatted cell is the merged gold and shroom cell, because
                    // BuildHtmlRow stops right after adding it.
                    List<string> htmlRow = costData.HTMLTable[curr_lvl];
                    dictionary.Add(i + 1, htmlRow[htmlRow.Count - 1]);
                }
            }
            return dictionary;
        }
    }
