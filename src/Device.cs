// The device's screen class, as ScreenScaler works it out.
internal static class Device
{
	/// <summary>
	/// Only forwards ScreenScaler's value, so nothing is cached.
	/// </summary>
	internal static EScreenTypes GetScreenType()
	{
		return ScreenScaler.GetScreenType();
	}
}
