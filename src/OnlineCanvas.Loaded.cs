/*
 * Three resource-load callbacks each cast the loaded object to Texture2D and store it as the
 * texture of DrawTexture or HorizontalSliderFixed.
 */
using UnityEngine;
using IxtaFen;

public partial class OnlineCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}

	private void OnSliderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (UnityEngine.Texture2D)assign;
	}

	private void OnSliderThumbLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (UnityEngine.Texture2D)assign;
	}
}
