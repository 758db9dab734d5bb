using System;
using System.Collections;
using UnityEngine;

// The coroutine objects the decompiled World parts build (new XState { Context = ... }). Where another World part
// holds the coroutine in source form, the state runs that one.
public partial class World
{
	/// <summary>
	/// The body is built on the first MoveNext, so fields set after construction (Context,
	/// RequestArg...) are seen by Body. Reset drops it, and the next MoveNext builds a fresh one.
	/// </summary>
	private abstract class IteratorState : IEnumerator
	{
		internal object Context;
		internal object Pending;
		internal object RequestArg;
		internal object SavedCurrent;
		internal object SavedArg;
		internal World Owner;
		internal Dialog Dialog;
		internal Dialog PendingDialog;
		private IEnumerator body;

		protected World Self
		{
			get { return Owner ?? World.Instance; }
		}

		protected abstract IEnumerator Body();

		public object Current
		{
			// Null until the first MoveNext.
			get { return body == null ? null : body.Current; }
		}

		public bool MoveNext()
		{
			if (body == null)
			{
				body = Body();
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			body = null;
		}

		// Waits until the condition holds, then answers the ResourceCallback the coroutine was started with.
		protected static IEnumerator WaitThenCall(object arg, Func<bool> ready, UnityEngine.Object loaded)
		{
			while (!ready())
			{
				yield return new WaitForSeconds(0.1f);
			}
			ResourceCallback cb = arg as ResourceCallback;
			if (cb != null && cb.Callback != null)
			{
				cb.Callback(loaded, cb);
			}
		}
	}

	private class WaitWhileUserInTutorState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return WaitThenCall(Context, () => !Self.Player.inTutorial, null);
		}
	}

	// Waits until the clip handed in m_Params can play.
	private class WaitClipLoadState : IteratorState
	{
		protected override IEnumerator Body()
		{
			AudioClip clip = ((ResourceCallback)Context).m_Params as AudioClip;
			// When m_Params is not an AudioClip, the wait ends at once and the callback gets null.
			return WaitThenCall(Context, () => clip == null || clip.isReadyToPlay, clip);
		}
	}

	private class CheckAllResourcesState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.CheckAllResources_Cor(Context);
		}
	}

	// Once the screen's scene is up, shows the building (m_Params) at its present level.
	private class UpdateBuildingState : IteratorState
	{
		protected override IEnumerator Body()
		{
			BuildingType building = (BuildingType)((ResourceCallback)Context).m_Params;
			// The test itself applies the level, exactly once, on the first check that finds the
			// scene set up.
			return WaitThenCall(Context, () =>
			{
				Scene scene = GetCurrentScreen() == null ? null : GetCurrentScreen().GetScene();
				if (scene == null || !scene.m_bInited)
				{
					return false;
				}
				BuildingManager.OnBuildingLevelChanged(Self.Player.GetBuildingLevel(building), building);
				return true;
			}, null);
		}
	}

	private class FindElementState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.NamedLockWaiter(Context);
		}
	}

	private class InitItemsIterator : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.InitItemsInrar(Context);
		}
	}

	private class CreateSkinState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.CreateSkin_Cor(Context);
		}
	}

	// Waits the seconds given in m_Params, then calls back.
	private class WaitForTimeState : IteratorState
	{
		protected override IEnumerator Body()
		{
			// Timed from the first MoveNext, not from construction. Example: 2 s asked at
			// Time.time 5 ends on the first check at or after 7, up to about 0.1 s late.
			float until = Time.time + Convert.ToSingle(((ResourceCallback)Context).m_Params);
			return WaitThenCall(Context, () => Time.time >= until, null);
		}
	}

	private class BalancePacketIterator : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.FireChargeTest();
		}
	}

	private class CachedObjectEnumerator : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.Unload();
		}
	}

	private class CounterAnimator : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.TextAnimProcess();
		}
	}

	// Waits until the screen's resources are in, then calls back.
	private class WaitIntroLoadedState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return WaitThenCall(Context, () => ScreenHandler.CurrentState == LoadState.done, null);
		}
	}

	private class ObjectFindWaiter : IteratorState
	{
		protected override IEnumerator Body()
		{
			// Runs from RequestArg, not Context.
			return Self.WaitAllTexturesLoaded(RequestArg);
		}
	}

	private class OnSceneStartedState : IteratorState
	{
		protected override IEnumerator Body()
		{
			// Runs from RequestArg, not Context.
			return Self.WaitSceneLoad(RequestArg);
		}
	}

	// Waits until the scene shows the hot button of the building in m_Params, then calls back.
	private class WaitHotBtnTutorState : IteratorState
	{
		protected override IEnumerator Body()
		{
			BuildingType building = (BuildingType)((ResourceCallback)Context).m_Params;
			return WaitThenCall(Context, () =>
			{
				Scene scene = GetCurrentScreen() == null ? null : GetCurrentScreen().GetScene();
				return scene != null && scene.GetHotButtonObject(building) != null;
			}, null);
		}
	}

	private class NewsCoroutineState : IteratorState
	{
		protected override IEnumerator Body()
		{
			// Runs from Dialog, not Context.
			return Self.WorkingIdle(Dialog);
		}
	}

	private class EventsCoroutineState : IteratorState
	{
		protected override IEnumerator Body()
		{
			return Self.WaitShowNews(Context);
		}
	}
}
