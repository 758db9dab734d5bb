using UnityEngine;
using IxtaFen;

public partial class ToolTipCanvas
{
	private void OnBlackSlotLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		blackSlotTexture = (Texture2D)assign;
	}

	private void OnRedSlotLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		redSlotTexture = (Texture2D)assign;
	}
}
