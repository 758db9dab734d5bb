/*
 * Callbacks for finished resource loads that cast the loaded object to Texture2D and set the
 * background picture and the slider's track and thumb.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerAddGoldCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnSliderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void OnSliderThumbLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}
}
