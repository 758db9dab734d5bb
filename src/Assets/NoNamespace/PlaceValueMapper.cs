/// <summary>
/// Maps mansion to 2, village to 1 and every other screen to 0.
/// </summary>
internal class PlaceValueMapper
{
	internal int GetPlaceValue(ScreenId id)
	{
		switch (id)
		{
		case ScreenId.mansion:
			return 2;
		case ScreenId.village:
			return 1;
		default:
			return 0;
		}
	}
}
