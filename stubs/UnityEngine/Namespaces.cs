// Stand-in for the Unity engine: the social platform and editor namespaces the game names in its using lines.
namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEditor
{
	public static class EditorApplication
	{
		public static bool isPlaying { get { return true; } }
	}
}
