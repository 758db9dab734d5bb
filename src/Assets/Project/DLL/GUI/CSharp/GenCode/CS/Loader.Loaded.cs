using UnityEngine;
using IxtaFen;

public partial class LoaderCanvas
{
	private void dlq(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
