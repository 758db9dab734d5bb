/*
 * Loading callbacks that put each arrived texture on DrawTexture or DrawTexture_1; an object that
 * is not a Texture2D makes the cast throw.
 */
using UnityEngine;
using IxtaFen;

public partial class RegisterOrLoginCanvas
{
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}

	private void OnDrawTexture1Loaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_1.Texture = (UnityEngine.Texture2D)assign;
	}
}
