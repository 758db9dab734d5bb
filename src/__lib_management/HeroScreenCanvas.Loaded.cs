using UnityEngine;
using IxtaFen;

public partial class HeroScreenCanvas
{
	private void dfn(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Hero.Font = (Font)assign;
	}

	private void dfo(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_Pet.Font = (Font)assign;
	}

	private void dfp(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Hero.Texture = (Texture2D)assign;
	}

	private void dfq(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_Pet.Texture = (Texture2D)assign;
	}

	private void dfr(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label_HeroName.Font = (Font)assign;
	}

	private void dfs(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture_1.Texture = (Texture2D)assign;
	}
}
