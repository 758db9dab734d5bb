// Helper namespaces that files of the game import by name.
namespace JalrizoHelpers
{
}

namespace Assets.Scripts.UI._2D
{
}

namespace Utility
{
	// Imported as `Common` by the packet, chat and profile files.
	internal static class Common
	{
	}
}
