using UnityEngine;
using IxtaFen;

public partial class RegisterOrLoginCanvas
{
	private void djq(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}

	private void djr(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_1.Texture = (UnityEngine.Texture2D)assign;
	}
}
