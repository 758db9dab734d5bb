public partial class FontResolver
{
	// Loads the game's fonts once, by size ("font_<size>"), from the resources.
	private static void LoadFonts()
	{
		// Sizes 1 to 20. A missing font is skipped, so the cache may have gaps.
		for (int size = 1; size <= 20; size++)
		{
			UnityEngine.Font font = UnityEngine.Resources.Load("font_" + size, typeof(UnityEngine.Font)) as UnityEngine.Font;
			if (font != null)
			{
				fontCache[size] = font;
			}
		}
		fontsLoaded = true;
	}
}
