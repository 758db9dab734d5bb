using UnityEngine;

public partial class MatchBoard
{
	/// <summary>Every element marked as part of a match shrinks away; OnZoomOut removes them when the last is gone.</summary>
	void DoZoomOut()
	{
		for (int i = 0; i <= elemssssss.GetUpperBound(0); ++i)
		{
			for (int j = 0; j <= elemssssss.GetUpperBound(1); ++j)
			{
				if (elemssssss[i, j] != null && elemssssss[i, j].isChecked)
				{
					// Each matched element scales to zero over 0.3 seconds.
					TweenScale tween = TweenScale.Begin(elemssssss[i, j].gameObject, 0.3f, Vector3.zero);
					tween.eventReceiver = gameObject;
					tween.callWhenFinished = "OnZoomOut";
					// zoom counts the running tweens so the finish callbacks can tell when the
					// last one ends.
					++zoom;
				}
			}
		}
	}
}
