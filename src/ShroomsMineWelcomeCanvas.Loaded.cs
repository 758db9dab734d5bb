/*
 * Load callbacks that set this canvas's drawn image texture and its label font.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsMineWelcomeCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
	}
}
