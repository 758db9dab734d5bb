/*
 * Holds an item's icon-loading state; a new entry starts at ScreenId.init.
 */
using IxtaFen;

internal class ItemCache
{
	public ScreenId m_ID;

	public ResourceCallback IconRequest;

	public bool m_unloaded;

	public ItemCache()
	{
		this.m_ID = ScreenId.init;
	}
}
