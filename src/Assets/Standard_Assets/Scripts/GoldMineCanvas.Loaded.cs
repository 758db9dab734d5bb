/*
 * Load callback: the loaded asset, cast to Texture2D, becomes DrawTexture's texture.
 */
using UnityEngine;
using IxtaFen;

public partial class GoldMineCanvas
{
	private void OnBackgroundTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
