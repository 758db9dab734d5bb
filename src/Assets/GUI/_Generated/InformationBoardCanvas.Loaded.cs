/*
 * Callback that puts the loaded board texture on DrawTexture.
 */
using UnityEngine;
using IxtaFen;

public partial class InformationBoardCanvas
{
	private void OnBoardTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
