/// <summary>
/// A LevelState subclass whose empty constructor adds no behavior.
/// </summary>
class ResponseReader : LevelState
{
	public ResponseReader()
	{
	}
}
