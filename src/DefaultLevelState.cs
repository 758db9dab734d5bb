/// <summary>
/// Subclass of LevelState that adds no members and only inherits the protected level field.
/// </summary>
class DefaultLevelState : LevelState
{
}
