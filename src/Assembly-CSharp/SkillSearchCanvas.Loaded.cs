using UnityEngine;
using IxtaFen;

public partial class SkillSearchCanvas
{
	private void dna(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonWeak.Icon = (UnityEngine.Texture2D)assign;
	}

	private void dnb(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonEven.Icon = (UnityEngine.Texture2D)assign;
	}

	private void dnc(UnityEngine.Object assign, ResourceCallback wd)
	{
		ToggleButtonStrong.Icon = (UnityEngine.Texture2D)assign;
	}

	private void dnd(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelWeak.Font = (UnityEngine.Font)assign;
	}

	private void dne(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelEven.Font = (UnityEngine.Font)assign;
	}

	private void dnf(UnityEngine.Object assign, ResourceCallback wd)
	{
		LabelStrong.Font = (UnityEngine.Font)assign;
	}
}
