/*
 * Callback that sets Label's font to the loaded Font resource.
 */
using UnityEngine;
using IxtaFen;

public partial class HeroInventoryCanvas
{
	private void OnLabelFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		Label.Font = (Font)assign;
	}
}
