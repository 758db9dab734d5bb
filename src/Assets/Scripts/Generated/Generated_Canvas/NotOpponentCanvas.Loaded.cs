/*
 * Stores the texture the loader delivers, cast to Texture2D, on DrawTexture.
 */
using UnityEngine;
using IxtaFen;

public partial class NotOpponentCanvas
{
	private void OnArenaStickTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
