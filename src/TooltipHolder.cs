/*
 * Draws the held tooltip and counts tiks down once per draw while one is set.
 */
using UnityEngine;

internal class TooltipHolder
{
	public TooltipController tooltip;
	public int tiks;

	public void Draw()
	{
		if (tooltip != null)
		{
			tiks--;
			tooltip.Draw ();
		}
	}
}
