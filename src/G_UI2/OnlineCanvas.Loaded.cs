using UnityEngine;
using IxtaFen;

public partial class OnlineCanvas
{
	private void cqz(UnityEngine.Object assign, ResourceCallback wd)
	{
		DrawTexture.Texture = (UnityEngine.Texture2D)assign;
	}

	private void cra(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.Texture = (UnityEngine.Texture2D)assign;
	}

	private void crb(UnityEngine.Object assign, ResourceCallback wd)
	{
		HorizontalSliderFixed.TextureThumb = (UnityEngine.Texture2D)assign;
	}
}
