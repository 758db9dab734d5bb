/*
 * Pairs an index with a locale value and a CounterKind. The CounterKind is count when the
 * two-argument constructor is used.
 */
using UnityEngine;

internal class LocalizedIndex
{
	public int index;

	public int locale;

	public CounterKind m_Currency = CounterKind.count;

	internal LocalizedIndex(int i, int l, CounterKind cr)
	{
		this.Init(i, l, cr);
	}

	internal LocalizedIndex(int i, int l)
	{
		this.Init(i, l, CounterKind.count);
	}

	private void Init(int i, int l, CounterKind cr)
	{
		this.index = i;
		this.locale = l;
		this.m_Currency = cr;
	}
}
