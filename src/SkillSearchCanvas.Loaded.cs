/*
 * Load callbacks for the weak, even and strong options. Each one sets a loaded texture as a
 * toggle's icon or a loaded font on the matching label. Each casts directly, so a wrong resource
 * type throws.
 */
using UnityEngine;
using IxtaFen;

public partial class SkillSearchCanvas
{
	private void OnWeakIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonWeak.Icon = (UnityEngine.Texture2D)assign;
	}

	private void OnEvenIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonEven.Icon = (UnityEngine.Texture2D)assign;
	}

	private void OnStrongIconLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonStrong.Icon = (UnityEngine.Texture2D)assign;
	}

	private void OnWeakFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelWeak.Font = (UnityEngine.Font)assign;
	}

	private void OnEvenFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelEven.Font = (UnityEngine.Font)assign;
	}

	private void OnStrongFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelStrong.Font = (UnityEngine.Font)assign;
	}
}
