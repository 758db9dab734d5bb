/*
 * Callbacks for finished resource loads. Each one casts the loaded object to Texture2D and gives
 * it to one widget: the slider's track or thumb, or one of the four states (active, hover, normal,
 * disabled) of the payment button or the second payment button. A null object is stored as null,
 * and an object that is not a texture throws InvalidCastException at the cast.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerAddCanvas
{
	private void OnSliderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		// The callback's second argument is not used; only the loaded object matters.
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void OnSliderThumbLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}

	private void OnPaymentActiveLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureActive = (Texture2D)assign;
	}

	private void OnPaymentHoverLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureHover = (Texture2D)assign;
	}

	private void OnPaymentNormalLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureNormal = (Texture2D)assign;
	}

	private void OnPaymentDisableLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonTextureEx.TextureDisable = (Texture2D)assign;
	}

	private void OnSecondPaymentActiveLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureActive = (Texture2D)assign;
	}

	private void OnSecondPaymentHoverLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureHover = (Texture2D)assign;
	}

	private void OnSecondPaymentNormalLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureNormal = (Texture2D)assign;
	}

	private void OnSecondPaymentDisableLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		SecondPaymentButton.TextureDisable = (Texture2D)assign;
	}
}
