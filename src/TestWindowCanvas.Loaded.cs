using UnityEngine;
using IxtaFen;

public partial class TestWindowCanvas
{
	/// <summary>
	/// Runs when the texture arrives and replaces whatever Load returned at first.
	/// </summary>
	private void OnDrawTextureLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}
}
