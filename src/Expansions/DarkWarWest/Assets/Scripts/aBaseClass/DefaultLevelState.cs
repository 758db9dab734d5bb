class DefaultLevelState : LevelState
{
}
