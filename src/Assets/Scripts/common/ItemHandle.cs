// A value with its place in a DenseStore; nodeIndex -1 means not stored.
internal struct ItemHandle<T>
{
	public static readonly ItemHandle<T> Null = new ItemHandle<T>(-1, default(T), 0);

	public int nodeIndex;
	public T value;
	public int parentHashID;

	public ItemHandle(int nodeIndex, T value, int parentHashID)
	{
		this.nodeIndex = nodeIndex;
		this.value = value;
		this.parentHashID = parentHashID;
	}
}
