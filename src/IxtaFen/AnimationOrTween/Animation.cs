using UnityEngine;

namespace AnimationOrTween
{
	public enum ActivateAction
	{
		DoNothing,

		EnableThenPlay,
	}

	/// <summary>
	/// What values should the animation play?
	/// </summary>

	public enum PlayDirection
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum TriggerEvent
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
	}

	/// <summary>
	/// The tween plays forward by default. If the tween doesn't loop, you can choose to disable the target collider, game object, or script when the tween finishes playing in reverse.
	/// </summary>

	public enum DisableMode
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
