using UnityEngine;
using IxtaFen;

public partial class GuildWarBattleCanvas
{
	private void ddr(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild1_art.Texture = (Texture2D)assign;
	}

	private void dds(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild2_art.Texture = (Texture2D)assign;
	}

	private void ddt(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild1_name.Texture = (Texture2D)assign;
	}

	private void ddu(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Guild2_name.Texture = (Texture2D)assign;
	}

	private void ddv(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (Texture2D)assign;
	}

	private void ddw(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (Texture2D)assign;
	}
}
