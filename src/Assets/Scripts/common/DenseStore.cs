/// <summary>
/// Keeps items packed in an array that doubles when full, and returns handles that record the slot,
/// the value and this store's hash code. Remove moves the last item into the freed slot, so slots 0
/// to size-1 stay filled.
/// </summary>
internal class DenseStore<T>
{
	public T[]		datas;
	private int		ownerHash;
	public int		maxSize;
	public int		size;

	public DenseStore()
	{

        Reset(16);
		ownerHash = GetHashCode();
	}

	public ItemHandle<T> Add(ItemHandle<T> data)
	{
		// Only a handle whose index is still -1 is added.
		if (data.nodeIndex != -1)
		{
			return ItemHandle<T>.Null;
		}
		if (size == maxSize)
		{
			var temp = new T[maxSize * 2];
			System.Array.Copy(datas, temp, maxSize);
			datas = temp;
            maxSize *= 2;
		}
		datas[size] = data.value;
		return new ItemHandle<T>(size++, data.value, ownerHash);
	}

	public void Clear(bool setNull)
	{
		if (setNull)
		{
			// Clears the whole capacity, not only the used slots.
			System.Array.Clear(datas, 0, maxSize);
		}
		size = 0;
	}

	public void Remove(ItemHandle<T> data)
	{
		var index = data.nodeIndex;
		if (index != -1 && data.parentHashID == ownerHash)
		{
			var last = size - 1;
			// Removal happens only if the slot still holds the handle's value.
			if (index < size && System.Collections.Generic.EqualityComparer<T>.Default.Equals(datas[index], data.value))
			{
				datas[index] = datas[last];
				datas[last] = default(T);
				size--;
			}
		}
	}

    public void Reset(int size)
    {
        this.size = 0;
        datas = new T[size];
        maxSize = size;
    }

	public T this[int index]
	{
		get
		{
			return datas[index];
		}
	}
}
