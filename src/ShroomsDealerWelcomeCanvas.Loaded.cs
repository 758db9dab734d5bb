/*
 * Resource-load callbacks for the welcome canvas. Each one casts the loaded object to a texture or
 * font and sets it on one element. The four buttons each get a normal and an active texture.
 * AddGoldLabel, EditHeroLabel, EarnShroomsLabel and Label each get a font.
 */
using UnityEngine;
using IxtaFen;

public partial class ShroomsDealerWelcomeCanvas
{
	/// <summary>
	/// Each callback casts directly, so a loaded object of the wrong type throws
	/// InvalidCastException. The ResourceCallback argument is never read in any of them.
	/// </summary>
	private void OnAddGoldActiveTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_AddGold.TextureActive = (Texture2D)assign;
	}

	/// <summary>
	/// Font callbacks follow the same pattern as the texture ones, targeting a label instead of a
	/// button.
	/// </summary>
	private void OnAddGoldLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		AddGoldLabel.Font = (Font)assign;
	}

	private void OnAddGoldNormalTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_AddGold.TextureNormal = (Texture2D)assign;
	}

	private void OnAddShroomsActiveTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_AddShrooms.TextureActive = (Texture2D)assign;
	}

	private void OnAddShroomsNormalTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_AddShrooms.TextureNormal = (Texture2D)assign;
	}

	private void OnEarnActiveTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_Earn.TextureActive = (Texture2D)assign;
	}

	private void OnEarnNormalTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_Earn.TextureNormal = (Texture2D)assign;
	}

	private void OnEarnShroomsLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		EarnShroomsLabel.Font = (Font)assign;
	}

	private void OnEditHeroActiveTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_EditHero.TextureActive = (Texture2D)assign;
	}

	private void OnEditHeroLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		EditHeroLabel.Font = (Font)assign;
	}

	private void OnEditHeroNormalTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonEx_EditHero.TextureNormal = (Texture2D)assign;
	}

	private void OnLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
	}
}
