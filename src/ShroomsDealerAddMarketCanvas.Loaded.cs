/*
 * Callbacks that put loaded resources on this canvas: one texture goes to the drawn image, and two
 * go to the horizontal slider's track and thumb.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerAddMarketCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnSliderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void OnSliderThumbTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}
}
