using UnityEngine;
using IxtaFen;

public partial class GuardWorkCanvas
{
	private void dev(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}

	private void dew(UnityEngine.Object assign, ResourceCallback wd)
	{
		ClockIcon.Texture = (Texture2D)assign;
	}
}
