using UnityEngine;
using IxtaFen;

public partial class NewsItemCanvas
{
	private void dju(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}
}
