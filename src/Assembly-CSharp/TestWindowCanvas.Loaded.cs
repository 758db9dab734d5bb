using UnityEngine;
using IxtaFen;

public partial class TestWindowCanvas
{
	private void dng(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}
}
