/*
 * Resource-loaded callbacks: each casts the loaded object to a Font or Texture2D and assigns it to
 * one of the canvas's labels or to DrawTexture.
 */
using UnityEngine;
using IxtaFen;

public partial class HeroInActivityCanvas
{
	private void OnLabel1FontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_1.Font = (Font)assign;
	}

	private void OnLabel2FontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_2.Font = (Font)assign;
	}

	private void OnLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
	}

	private void OnStickTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
