/*
 * Load callbacks for the battle canvas: each casts the loaded object, unchecked, to a Font or
 * Texture2D and sets it on one control, either the skip button, a name label or a draw texture.
 */
using UnityEngine;
using IxtaFen;

public partial class BattleFieldCanvas
{
	private void OnButtonSkipFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonSkip.Font = (Font)assign;
	}

	private void OnDrawTexture1Loaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_1.Texture = (Texture2D)assign;
	}

	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void OnLabelHeroFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Hero.Font = (Font)assign;
	}

	private void OnLabelOpponentFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Opponent.Font = (Font)assign;
	}
}
