/*
 * Groups a label, an index and an object payload, with Label starting empty rather than null.
 */
using System;

internal class LoadState3
{
	internal string Label;

	internal int Index;

	internal object Payload;

	public LoadState3()
	{
		Label = string.Empty;
	}
}
