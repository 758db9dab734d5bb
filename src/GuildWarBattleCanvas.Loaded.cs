/*
 * Resource-load callbacks for the guild war battle canvas: each casts the loaded asset to
 * Texture2D and sets it on one element, the art and name pictures of both guilds or the slider.
 */
using UnityEngine;
using IxtaFen;

public partial class GuildWarBattleCanvas
{
	private void OnGuild1ArtLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild1_art.Texture = (Texture2D)assign;
	}

	private void OnGuild2ArtLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild2_art.Texture = (Texture2D)assign;
	}

	private void OnGuild1NameLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild1_name.Texture = (Texture2D)assign;
	}

	private void OnGuild2NameLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild2_name.Texture = (Texture2D)assign;
	}

	private void OnSliderTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	/// <summary>
	/// Thumb and track both go to HorizontalSliderFixed, through separate properties.
	/// </summary>
	private void OnSliderThumbLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}
}
