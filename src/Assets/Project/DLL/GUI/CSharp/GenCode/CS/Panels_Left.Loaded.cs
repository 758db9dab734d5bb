using UnityEngine;
using IxtaFen;

public partial class LeftStickCanvas
{
	private void dlv(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (Texture2D)assign;
	}
}
