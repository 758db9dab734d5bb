internal partial class ResourceEntry
{
	internal string url;
	internal UnityEngine.Object Asset;
	internal bool IsReady;
	internal ResourceCallback Category;
	/// <summary>
	/// name starts empty, while url and Asset start null.
	/// </summary>
	internal string name = string.Empty;
	internal bool IsRequested;
	internal bool IsBundle;
	internal bool IsProcessed;
}
