/// <summary>
/// Holds one mutable float offset; as a class, its instances are shared by reference.
/// </summary>
internal class ScrollState
{
	internal float ScrollOffset;
}
