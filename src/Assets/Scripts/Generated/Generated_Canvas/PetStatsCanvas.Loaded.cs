/*
 * Resource-loader callbacks that hand delivered assets to this canvas: the two fonts go to
 * CanBuyLabel and Label, and the texture goes to DrawTexture.
 */
using UnityEngine;
using IxtaFen;

public partial class PetStatsCanvas
{
	private void OnCanBuyLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		CanBuyLabel.Font = (Font)assign;
	}

	private void OnNoPetLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
	}

	private void OnNoPetTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
