/*
 * Parses a building's level table and keeps the lines to display. Create picks a subclass for
 * three building types and this class otherwise. InitData drops blank lines and reads the first
 * one as column keys. The column order and localized titles come from m_HeaderOrder when it is
 * already filled; otherwise they are the keys in file order. Each later row becomes a level, keyed
 * by its level column or by its row number.
 */
using System.Collections.Generic;

/// <summary>
/// A building's level table as the server sends it: lines split by '\n', the first holding the column keys,
/// the others one level each, cells split by ';'. Init gives level -> (column -> value); GetLinesData gives the
/// lines BuildingCostTable shows: the keys, the titles, then the rows, columns in m_HeaderOrder's order.
/// </summary>
internal class ServerTbl
{
	protected Dictionary<string, LocalizedIndex> m_HeaderOrder = new Dictionary<string, LocalizedIndex>();
	private string[] lines;
	private int maxLevel;

	internal static ServerTbl Create(BuildingType bld)
	{
		switch (bld)
		{
		case BuildingType.golden_mine:
			return new HourlyIncomeTable();
		case BuildingType.landscape:
			return new RoadChanceTable();
		case BuildingType.gold_treasury:
			return new SavingsTable();
		default:
			return new ServerTbl();
		}
	}

	internal virtual Dictionary<int, Dictionary<string, string>> Init(string data)
	{
		return InitData(data);
	}

	internal string[] GetLinesData()
	{
		return lines;
	}

	internal int GetMaxLvl()
	{
		return maxLevel;
	}

	protected Dictionary<int, Dictionary<string, string>> InitData(string data)
	{
		Dictionary<int, Dictionary<string, string>> table = new Dictionary<int, Dictionary<string, string>>();
		List<string> rows = new List<string>();
		foreach (string line in data.Split('\n'))
		{
			if (line.Trim() != string.Empty)
			{
				rows.Add(line.Trim());
			}
		}
		if (rows.Count == 0)
		{
			lines = new string[0];
			return table;
		}
		string[] keys = rows[0].Split(';');
		// An empty m_HeaderOrder takes every key with locale 0, and the titles are then the keys
		// themselves.
		bool localized = m_HeaderOrder.Count > 0;
		if (!localized)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				m_HeaderOrder[keys[i].Trim()] = new LocalizedIndex(i, 0);
			}
		}
		string[] order = new string[m_HeaderOrder.Count];
		foreach (KeyValuePair<string, LocalizedIndex> col in m_HeaderOrder)
		{
			// Indices must run from 0 to Count-1 without gaps or repeats; otherwise a slot stays
			// null or the write goes out of range.
			order[col.Value.index] = col.Key;
		}
		string[] titles = new string[order.Length];
		for (int i = 0; i < order.Length; i++)
		{
			int locale = m_HeaderOrder[order[i]].locale;
			titles[i] = localized ? (locale != 0 ? Locale.GetText(locale) : string.Empty) : order[i];
		}
		List<string> result = new List<string>();
		result.Add(string.Join(";", order));
		result.Add(string.Join(";", titles));
		maxLevel = 0;
		for (int r = 1; r < rows.Count; r++)
		{
			string[] cells = rows[r].Split(';');
			Dictionary<string, string> level = new Dictionary<string, string>();
			// A short row leaves its last columns out, and extra cells are ignored.
			for (int i = 0; i < keys.Length && i < cells.Length; i++)
			{
				level[keys[i].Trim()] = cells[i].Trim();
			}
			// For example, "level;gold" followed by "1;10" and "2;20" gives levels 1 and 2 and
			// maxLevel 2; without a level column, row r is level r.
			int lvl = r;
			if (level.ContainsKey("level"))
			{
				lvl = int.Parse(level["level"]);
			}
			table[lvl] = level;
			if (lvl > maxLevel)
			{
				maxLevel = lvl;
			}
			string[] row = new string[order.Length];
			for (int i = 0; i < order.Length; i++)
			{
				// Columns a level lacks show as empty cells.
				row[i] = level.ContainsKey(order[i]) ? level[order[i]] : string.Empty;
			}
			result.Add(string.Join(";", row));
		}
		lines = result.ToArray();
		return table;
	}
}
