/*
 * Puts the loaded texture into DrawTexture when the resource arrives.
 */
using UnityEngine;
using IxtaFen;

public partial class LoaderCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
