using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerAddGoldCanvas
{
	private void dln(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void dlo(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void dlp(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}
}
