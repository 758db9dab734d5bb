using UnityEngine;
using IxtaFen;

public partial class ShroomsMineWorkCanvas
{
	private void dkv(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void dkw(UnityEngine.Object assign, ResourceCallback wd)
	{
		ClockIcon.Texture = (Texture2D)assign;
	}
}
