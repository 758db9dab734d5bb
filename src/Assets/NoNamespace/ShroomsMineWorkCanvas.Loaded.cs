/*
 * Two load callbacks store the loaded asset, cast to Texture2D, in the DrawTexture and ClockIcon
 * elements.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsMineWorkCanvas
{
	private void OnBadLuckTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnClockIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ClockIcon.Texture = (Texture2D)assign;
	}
}
