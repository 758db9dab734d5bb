/// <summary>What the guild screen keeps when left: the tab it showed.</summary>
internal class GuildScreenState
{
	/// <summary>
	/// Holds the enum's default value until something assigns a tab.
	/// </summary>
	internal GuildTab Tab;
}
