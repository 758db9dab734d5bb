using System.Collections.Generic;

// The tower's level table: the constructor reads the buildings numbered 12..20 only, the tower stands outside
// them, yet its screen shows its table (BuildingCostTable.GetTableValues).
partial class BuildingLevelTable
{
	/// <summary>
	/// Lets ReadTower use InitTbl without running the 12..20 loop.
	/// </summary>
	private BuildingLevelTable()
	{
	}

	internal static void ReadTower(Dictionary<string, object> tbls)
	{
		string tower = BuildingType.tower.ToString();
		// Without a "tower" key nothing changes.
		if (tbls.ContainsKey(tower))
		{
			new BuildingLevelTable().InitTbl((int)BuildingType.tower, tbls, tower);
		}
	}
}
