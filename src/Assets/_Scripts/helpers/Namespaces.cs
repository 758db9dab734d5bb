using System;

// Helper namespaces that files of the game import by name.
namespace JalrizoHelpers
{
}

namespace Assets.Scripts.UI._2D
{
}

// Helpers of the game's own (global) files; the GUI's percent helpers are IxtaFen.Utility.
internal static class Utility
{
	// Imported as `Common` by the packet, chat and profile files.
	internal static class Common
	{
	}

	// A server time (seconds since 1970, UTC) as the device's local time.
	internal static DateTime GetDateTimeFromUnixTime(uint seconds)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
	}
}
