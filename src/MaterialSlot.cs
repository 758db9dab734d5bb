/*
 * Pairs an element owner with an overlay material and a ready flag.
 */
using UnityEngine;
using IxtaFen;

internal class MaterialSlot
{
	internal ElementOwner Source;
	internal Material OverlayMaterial;
	internal bool IsReady;
}
