/// <summary>
/// Base type holding a protected level number for its subclasses.
/// </summary>
class LevelState
{
	protected int level;
}
