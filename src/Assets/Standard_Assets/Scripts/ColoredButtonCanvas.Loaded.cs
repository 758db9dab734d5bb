/*
 * Sets the loaded font on the ButtonColored carried in wd.m_Params.
 */
using UnityEngine;
using IxtaFen;

public partial class ColoredButtonCanvas
{
	private void OnButtonFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		((ButtonColored)wd.m_Params).Font = (Font)assign;
	}
}
