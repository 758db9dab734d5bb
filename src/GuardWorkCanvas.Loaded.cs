/*
 * Load callbacks that put the loaded Texture2D on DrawTexture or ClockIcon; a non-texture asset
 * makes the cast throw.
 */
using UnityEngine;
using IxtaFen;

public partial class GuardWorkCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnClockIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ClockIcon.Texture = (Texture2D)assign;
	}
}
