/// <summary>
/// A LevelState subclass whose empty constructor adds no behavior.
/// </summary>
class ResponseWriter : LevelState
{
	public ResponseWriter()
	{
	}
}
