/// <summary>
/// An Action with no behaviour of its own; its constructor does nothing.
/// </summary>
internal class BlankAction : Action
{
	internal BlankAction()
	{
	}
}
