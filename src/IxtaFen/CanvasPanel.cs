/*
 * Declares a Canvas subtype that adds no members of its own.
 */
using UnityEngine;
namespace IxtaFen
{
	public class CanvasPanel : Canvas
	{
	}
}
