/*
 * Handlers that take a loaded asset and set it on one element of the canvas, a font on a label or
 * a texture on a picture; the explicit casts throw if the asset has another type.
 */
using UnityEngine;
using IxtaFen;

public partial class HeroScreenCanvas
{
	private void OnHeroLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Hero.Font = (Font)assign;
	}

	private void OnPetLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Pet.Font = (Font)assign;
	}

	private void OnHeroTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Hero.Texture = (Texture2D)assign;
	}

	private void OnPetTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Pet.Texture = (Texture2D)assign;
	}

	private void OnHeroNameFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_HeroName.Font = (Font)assign;
	}

	private void OnGenderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_1.Texture = (Texture2D)assign;
	}
}
