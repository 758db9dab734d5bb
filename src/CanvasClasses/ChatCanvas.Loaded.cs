/*
 * Loading callbacks that give ButtonOnline its active, hover, normal and disabled textures as each
 * one arrives; the ResourceCallback argument is not used.
 */
using UnityEngine;
using IxtaFen;

public partial class ChatCanvas
{
	private void OnButtonOnlineActiveLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		// The cast throws InvalidCastException if the loaded object is not a Texture2D, while null
		// simply passes through.
		ButtonOnline.TextureActive = (UnityEngine.Texture2D)assign;
	}

	private void OnButtonOnlineHoverLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureHover = (UnityEngine.Texture2D)assign;
	}

	private void OnButtonOnlineNormalLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureNormal = (UnityEngine.Texture2D)assign;
	}

	private void OnButtonOnlineDisableLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ButtonOnline.TextureDisable = (UnityEngine.Texture2D)assign;
	}
}
