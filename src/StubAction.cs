/// <summary>
/// An Action whose constructor does nothing.
/// </summary>
internal class StubAction : Action
{
	internal StubAction()
	{
	}
}
