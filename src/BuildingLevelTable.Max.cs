// The highest level a building can reach, as its server table gives it (0 when the table did not come).
partial class BuildingLevelTable
{
	/// <summary>
	/// Any building whose table never set a maximum gives 0.
	/// </summary>
	internal static int GetMaxLevel(BuildingType bld)
	{
		return TableContructionLevels.ContainsKey(bld) ? TableContructionLevels[bld] : 0;
	}
}
