using System;
using IxtaFen;
using UnityEngine;

// The two sticks at the sides of the panorama: the left one scrolls to the location on the left, the right one to the
// location on the right. They slide away while the camera moves and come back when it settles.
internal partial class LocationScrollController
{
  internal Canvas GetCanvas()
  {
    return _HudCtrl;
  }

  private int LocationCount
  {
    get
    {
      CameraScenePos pos = World.Instance.CameraScene ?? CameraScenePos.Init();
      return (World.lastLocation == ScreenId.mansion ? pos.m_MansionPos : pos.m_VillagePos).Length;
    }
  }

  /// <summary>The camera moved: both sticks slide off the screen.</summary>
  private void HideUIOnCamMovied(object sender, EventArgs e)
  {
    if (tweenProcess1 == null)
    {
      tweenProcess1 = new ScrollState();
    }
    tweenProcess1.ScrollOffset = World.BaseWindowRect.height;
    if (tweenProcess2 == null)
    {
      tweenProcess2 = new ScrollState();
    }
    tweenProcess2.ScrollOffset = World.BaseWindowRect.height;
  }

  /// <summary>Whether the finger is on one of the sticks (the scene under it is then not clicked).</summary>
  private bool IsControlRegionContainsTouch()
  {
    Vector2 pos = Event.current.mousePosition;
    return (mCtrl1Rect.Contains(pos) && _QuadControl.Visible) || (mCtrl2Rect.Contains(pos) && _StickControl.Visible);
  }

  private void OnStick1BtnClical(object sender, ElementEventArgs e)
  {
    if (!IsInputBlocked)
    {
      ParentScene.ScrollPrev();
      ResetHudToDefaults(ParentScene.CurrentLocation);
    }
  }

  private void OnStick2BtnClical(object sender, ElementEventArgs e)
  {
    if (!IsInputBlocked)
    {
      ParentScene.ScrollNext();
      ResetHudToDefaults(ParentScene.CurrentLocation);
    }
  }

  /// <summary>The sticks come back to their places: the left one when a location lies to the left, the right one when one lies to the right.</summary>
  private void ResetHudToDefaults(int location)
  {
    _QuadControl.Visible = location > 0;
    _StickControl.Visible = location < LocationCount - 1;
    tweenProcess1 = new ScrollState();
    tweenProcess1.ScrollOffset = mCtrl1Rect.y;
    tweenProcess2 = new ScrollState();
    tweenProcess2.ScrollOffset = mCtrl2Rect.y;
    UpdateBtns(mStick1Btns.Length);
    ResetViewJ2Btns(mStick2Btns.Length);
  }

  /// <summary>The first count buttons of the left stick take clicks.</summary>
  private void UpdateBtns(int count)
  {
    for (int i = 0; i < mStick1Btns.Length; i++)
    {
      mStick1Btns[i].IsEnabled = i < count && _QuadControl.Visible;
    }
  }

  /// <summary>The first count buttons of the right stick take clicks.</summary>
  private void ResetViewJ2Btns(int count)
  {
    for (int i = 0; i < mStick2Btns.Length; i++)
    {
      mStick2Btns[i].IsEnabled = i < count && _StickControl.Visible;
    }
  }
}
