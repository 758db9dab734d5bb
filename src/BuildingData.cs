/*
 * Turns one semicolon-separated line into a screen id, a building type and the per-level names
 * that follow those two.
 */
using System;

// One line of Resources/BuildData: "screen;building[;picture per level...]" (World.LoadBuildingData).
internal class BuildingData
{
	internal ScreenId m_screen;
	internal BuildingType m_TypeBuild;
	internal string[] m_EntryNames = new string[0];

	internal void Load(string line)
	{
		string[] parts = line.Split(';');
		m_screen = (ScreenId)Enum.Parse(typeof(ScreenId), parts[0].Trim());
		m_TypeBuild = (BuildingType)Enum.Parse(typeof(BuildingType), parts[1].Trim());
		// A line with only two parts leaves an empty array of names.
		m_EntryNames = new string[parts.Length - 2];
		Array.Copy(parts, 2, m_EntryNames, 0, m_EntryNames.Length);
	}
}
