public partial class StatCalculator
{
	/// <summary>
	/// Stores value under id in m_TableStats and replaces any earlier value; nothing is checked.
	/// </summary>
	internal void SetStatPoints(SkillType id, int value)
	{
		m_TableStats[id] = value;
	}
}
