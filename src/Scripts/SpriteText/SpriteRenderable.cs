/*
 * Declares members for checking visibility against a position and radius, and for setting
 * visibility.
 */
using UnityEngine;

internal interface SpriteRenderable
{
	bool IsVisible(Vector2 pos, float radius);
	void SetVisible(bool visible);
}
