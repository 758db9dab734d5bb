// Other names World's loaders use for a resource entry's flags.
internal partial class ResourceEntry
{
	// The entry stands for a whole object (LoadGameObjectAsync) rather than a picture or a sound.
	internal bool IsGameObject;

	/// <summary>
	/// Same flag as IsProcessed, under the name the loaders read.
	/// </summary>
	internal bool bLoaded
	{
		get { return IsProcessed; }
	}
}
