using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerAddCanvas
{
	private void dky(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void dkz(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}

	private void dla(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureActive = (Texture2D)assign;
	}

	private void dlb(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureHover = (Texture2D)assign;
	}

	private void dlc(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureNormal = (Texture2D)assign;
	}

	private void dld(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureDisable = (Texture2D)assign;
	}

	private void dle(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureActive = (Texture2D)assign;
	}

	private void dlf(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureHover = (Texture2D)assign;
	}

	private void dlh(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureNormal = (Texture2D)assign;
	}

	private void dli(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureDisable = (Texture2D)assign;
	}
}
