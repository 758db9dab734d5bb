/*
 * Resource-load callbacks for the guard welcome canvas. Each one casts the loaded object to Font
 * or Texture2D and sets it on one element. An object of the wrong type throws
 * InvalidCastException. A null asset simply leaves the element's value null.
 */
using UnityEngine;
using IxtaFen;

public partial class GuardWelcomeCanvas
{
	private void OnGuardForFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		GuardForLabel.Font = (Font)assign;
	}

	private void OnGuardTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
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
