public partial class FontResolver
{
	/// <summary>
	/// Checked on every lookup; while it is false, GetFontName calls LoadFonts before resolving the
	/// name.
	/// </summary>
	private static bool fontsLoaded = false;
	/// <summary>
	/// Added to every parsed size except 20, and reset to zero whenever editor mode is on.
	/// </summary>
	private static int sizeOffset = 0;
	private static System.Collections.Generic.Dictionary<int,UnityEngine.Font> fontCache = new System.Collections.Generic.Dictionary<int,UnityEngine.Font>();
	
	public static string GetFontName(string fontName)
	{
		if (IxtaFen.ElementBase.EditorMode)
		{
			sizeOffset = 0;
		}
		if (!fontsLoaded)
		{
			LoadFonts();
		}
		// The size is the text after the first underscore. For example, "font_16" with an offset
		// of 2 gives 18, which stays 18 under the 1..19 clamp but becomes 14 on the 400x240 screen
		// type. Unparsable text gives 0 plus the offset, clamped to at least 1. A name with no
		// underscore yields "font_0".
		string[] parts = fontName.Split('_');
		int size = 0;
		if (parts.Length > 1)
		{
			int.TryParse(parts[1],out size);
			if (size != 20)
			{
				size += sizeOffset;
				if (ScreenScaler.GetScreenType() == EScreenTypes.screen400x240)
				{
					size = UnityEngine.Mathf.Clamp(size,1,14);
				}
				else
				{
					size = UnityEngine.Mathf.Clamp(size,1,19);
				}
			}
		}
		// Outside the editor, the start-game skin ignores the parsed size and picks by window
		// width: 12 above 960, 4 below 480, 6 otherwise.
		if (StyleSkinManager.bUseStartGameSkin && !IxtaFen.ElementBase.EditorMode)
		{
			float width = World.BaseWindowRect.width;
			if (width > 960f)
			{
				size = 12;
			}
			else
			{
				size = 6;
			}
			if (width < 480f)
			{
				size = 4;
			}
		}
		// Locale id 6 always gets the same font, whatever the size.
		if (Locale.GetCurrentLocaleInt() == 6)
		{
			return "cn_font";
		}
		return "font_" + size.ToString();
	}
}
