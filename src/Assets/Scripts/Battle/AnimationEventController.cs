using UnityEngine;

// Sits on the main camera; stops the sprite animations that are playing when a fight is skipped.
internal class AnimationEventController : MonoBehaviour
{
	internal void StopAll()
	{
		foreach (Object o in FindObjectsOfType(typeof(SpriteAnimation)))
		{
			((SpriteAnimation)o).StopAll();
		}
	}
}
