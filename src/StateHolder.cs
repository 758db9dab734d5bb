/// <summary>Handed to a request's handler in place of an answer when the server refused it: Code tells why.</summary>
internal class StateHolder
{
	/// <summary>
	/// Holds the code from the server's refusal.
	/// </summary>
	internal int Code;
}
