using UnityEngine;

// The layout's base size for the device's screen class, and how the game window is scaled to the screen.
internal partial class ScreenScaler
{
	// How much the game window is stretched against the base layout, per axis.
	internal Vector2 WindowScale
	{
		get { return windowScale; }
	}

	// Base layout width.
	internal static int GetScreenTypeWidth()
	{
		switch (GetScreenType())
		{
		case EScreenTypes.screen400x240:
			return 400;
		case EScreenTypes.screen960x540:
			return 960;
		default:
			return 800;
		}
	}

	// Base layout height.
	internal static int GetScreenTypeHeight()
	{
		switch (GetScreenType())
		{
		case EScreenTypes.screen400x240:
			return 240;
		case EScreenTypes.screen960x540:
			return 540;
		default:
			return 480;
		}
	}

	// A screen of seven inches or more across (when the device tells its dpi).
	internal static bool isTablet()
	{
		// An unknown dpi reads as 0 and counts as not a tablet, avoiding a division by zero.
		if (Screen.dpi <= 0f)
		{
			return false;
		}
		// For example, 1280x800 at 213 dpi comes to about 7.1 inches.
		float inches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
		return inches >= 7f;
	}
}
