using UnityEngine;
using IxtaFen;

public partial class ChatCanvas
{
	private void djv(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureActive = (UnityEngine.Texture2D)assign;
	}

	private void djw(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureHover = (UnityEngine.Texture2D)assign;
	}

	private void djx(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureNormal = (UnityEngine.Texture2D)assign;
	}

	private void djy(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureDisable = (UnityEngine.Texture2D)assign;
	}
}
