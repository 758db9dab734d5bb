/// <summary>
/// Holds a message string together with a float Seconds value.
/// </summary>
internal class TimedMessage
{
	internal float Seconds;

	internal string Message;
}
