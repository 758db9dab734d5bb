// Stand-in for the NGUI plug-in: the button that plays tweens, kept beside the AnimationOrTween enums it uses.
using UnityEngine;

// Plays the tweens of tweenTarget when the object is clicked.
public class UIButtonTween : MonoBehaviour
{
	/// <summary>
	/// When null, Play uses this component's own GameObject.
	/// </summary>
	public GameObject tweenTarget;
	public int tweenGroup;
	public AnimationOrTween.TriggerEvent trigger = AnimationOrTween.TriggerEvent.OnClick;
	public AnimationOrTween.PlayDirection playDirection = AnimationOrTween.PlayDirection.Forward;
	public bool resetOnPlay;
	public AnimationOrTween.ActivateAction ifDisabledOnPlay = AnimationOrTween.ActivateAction.DoNothing;
	public AnimationOrTween.DisableMode disableWhenFinished = AnimationOrTween.DisableMode.DoNotDisable;
	public bool includeChildren;
	public GameObject eventReceiver;
	public string callWhenFinished;

	/// <summary>
	/// Only the OnClick trigger is acted on here.
	/// </summary>
	void OnClick() { if (trigger == AnimationOrTween.TriggerEvent.OnClick) Play(true); }
	public void Play(bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		// An inactive target plays nothing unless EnableThenPlay is set, which first activates it
		// with its children.
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != AnimationOrTween.ActivateAction.EnableThenPlay) return;
			go.SetActiveRecursively(true);
		}
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			// Only tweens in the matching group play; inactive ones are skipped unless
			// EnableThenPlay is set.
			if (tw.tweenGroup != tweenGroup) continue;
			if (ifDisabledOnPlay != AnimationOrTween.ActivateAction.EnableThenPlay && !tw.gameObject.activeInHierarchy) continue;
			if (playDirection == AnimationOrTween.PlayDirection.Toggle) tw.Toggle();
			else
			{
				if (resetOnPlay) tw.Reset();
				// Reverse flips the requested direction: Play(true) runs backwards and Play(false)
				// runs forwards.
				tw.Play(forward == (playDirection != AnimationOrTween.PlayDirection.Reverse));
			}
			// The finish callback is copied only when both a receiver and a method name are set.
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) { tw.eventReceiver = eventReceiver; tw.callWhenFinished = callWhenFinished; }
		}
	}
}

