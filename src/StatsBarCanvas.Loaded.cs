/*
 * Resource-load callbacks for the stats bar. Each one casts the loaded asset to Texture2D and sets
 * it on one DrawTexture: the agility, attack, defence, health and luck icons, or the background.
 * The ResourceCallback argument is not read.
 */
using UnityEngine;
using IxtaFen;

public partial class StatsBarCanvas
{
	private void OnAgilityIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureAgility.Texture = (Texture2D)assign;
	}

	private void OnAttackIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureIconAttack.Texture = (Texture2D)assign;
	}

	private void OnBackgroundLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureBg.Texture = (Texture2D)assign;
	}

	private void OnDefenceIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureDefence.Texture = (Texture2D)assign;
	}

	private void OnHealthIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureHealth.Texture = (Texture2D)assign;
	}

	private void OnLuckIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTextureLuck.Texture = (Texture2D)assign;
	}
}
