/// <summary>
/// An Action whose constructor does nothing.
/// </summary>
internal class NullAction : Action
{
	internal NullAction()
	{
	}
}
