/*
 * Handles the location screen's HUD and its two side control panels, and turns raw mouse events
 * into scene drags, scrolls and clicks. Init must run before Draw or OnDestroy, because it creates
 * the panels, fills the two five-slot button arrays, wires their click handlers and sets
 * needsRefresh. Draw runs per GUI event: it draws the panels, applies any pending reset, eases the
 * panels toward their target heights, and then routes mouse down, drag and up to the parent Scene.
 * The static IsInputBlocked flag is read by every instance and stops mouse up and down from
 * reaching the panels and from picking scene objects.
 */
using IxtaFen;
using UnityEngine;


/// <summary>
/// Position, caption and counter category for one label; Category starts as CounterKind.count.
/// </summary>
internal class LabelSlot
{
  internal int Row;
  internal int Column;
  internal Label Caption;
  internal CounterKind  Category;

  internal LabelSlot()
  {
    Category = CounterKind.count;

  }
}

internal partial class LocationScrollController
{
  /// <summary>
  /// When set, Draw skips the panels only for MouseUp and MouseDown events, so repaints still draw
  /// them.
  /// </summary>
  internal static bool IsInputBlocked;//глобальный выключатель обработки ввода
  private LeftStickCanvas _QuadControl;
  private RightStickPane _StickControl;
  private ScrolledScreenPanel _HudCtrl;
  private Scene ParentScene;
  private bool ChangeUIFromOutScene;
  private Button[] mStick1Btns;
  private Button[] mStick2Btns;
  private Rect mCtrl1Rect;
  private Rect mCtrl2Rect;

  private bool mWasMoved;
  private float dragStartTime;
  private float mSpeed;
  private Vector2 dragStartPos;
  private bool mIsDragging;
  /// <summary>
  /// Targets for easing the left and right panels vertically; null means no easing is in progress.
  /// </summary>
  private ScrollState tweenProcess1;
  private ScrollState tweenProcess2;

  /// <summary>
  /// Set at the end of Init so the first Draw calls ResetHudToDefaults with the current location.
  /// </summary>
  internal bool needsRefresh;

  internal LocationScrollController(Scene _scene)
  {
    mStick1Btns = new Button[5];
    mStick2Btns = new Button[5];
    needsRefresh = false;
    this.ParentScene = _scene;
  }

  internal void OnDestroy()
  {
    this._QuadControl.Delete();
    this._StickControl.Delete();
  }

  internal void Draw()
  {
    //-----------------
    if ((!IsInputBlocked) ||
        ((Event.current.type != EventType.MouseUp) && (Event.current.type != EventType.MouseDown)))
    {
      this._HudCtrl.Draw();
      this._QuadControl.Draw();
      this._StickControl.Draw();
    }
    //-----------------

    //has level init recovery
    if (needsRefresh == true)
    {
      needsRefresh = false;
      ResetHudToDefaults(ParentScene.CurrentLocation);
    }

    //apply Stick1 Tween
    if (tweenProcess1 != null)
    {
      float y1_f = 0;
      // The velocity is reset to 0 on every call, so each frame starts a fresh damp step toward
      // the target with smoothing time 0.08.
      float out1_y = Mathf.SmoothDamp(this._QuadControl.Rect.y,
          tweenProcess1.ScrollOffset,
          ref y1_f,
          0.08f);

      Rect r1 = _QuadControl.Rect;
      r1.y = out1_y;
      _QuadControl.Rect = r1;

      // Snaps to the target within 0.1 pixel and clears the state; the right panel below uses a 1
      // pixel threshold instead.
      if (Mathf.Abs(out1_y - tweenProcess1.ScrollOffset) <= 0.1f)
      {
        r1.y = tweenProcess1.ScrollOffset;
        _QuadControl.Rect = r1;
        tweenProcess1 = null;
      }
    }

    //apply Stick2 Tween
    if (tweenProcess2 != null)
    {
      float y2_f = 0;
      float out2_y = Mathf.SmoothDamp(this._StickControl.Rect.y,
          tweenProcess2.ScrollOffset,
          ref y2_f,
          0.08f);

      Rect r2 = _StickControl.Rect;
      r2.y = out2_y;
      _StickControl.Rect = r2;

      if (Mathf.Abs(out2_y - tweenProcess2.ScrollOffset) <= 1f)
      {
        r2.y = tweenProcess2.ScrollOffset;
        _StickControl.Rect = r2;
        tweenProcess2 = null;
      }
    }

    // While the named lock is set, panels are still drawn and eased but no mouse input reaches the
    // scene.
    if (IxtaFen.ElementBase.NamedLocks.Lock == true)
    {
      return;
    }

    if (Event.current.type == UnityEngine.EventType.MouseDown)
    {
      dragStartTime = UnityEngine.Time.time;
      dragStartPos = UnityEngine.Event.current.mousePosition;
      this.ParentScene.MouseDown();
      mSpeed = 0.0f;
      mIsDragging = true;
    }

    if (Event.current.type == UnityEngine.EventType.MouseDrag)
    {
      if (mIsDragging)
      {
        // Once the pointer moves more than one pixel, both panels get an easing target equal to
        // the window height, so they glide there while the drag goes on.
        if (Mathf.Abs((dragStartPos - UnityEngine.Event.current.mousePosition).magnitude) > 1.0f)
        {
          if (tweenProcess1 == null)
          {
            tweenProcess1 = new ScrollState();
            tweenProcess1.ScrollOffset = World.BaseWindowRect.height;
          }
          if (tweenProcess2 == null)
          {
            tweenProcess2 = new ScrollState();
            tweenProcess2.ScrollOffset = World.BaseWindowRect.height;
          }
        }

        // dragStartPos is updated after each drag event, so mSpeed is the horizontal change since
        // the last event, not since the press; it is 0 once the pointer leaves the window
        // horizontally.
        mSpeed = (UnityEngine.Event.current.mousePosition.x - dragStartPos.x);
        if (Event.current.mousePosition.x < 0 || Event.current.mousePosition.x > World.BaseWindowRect.width)
          mSpeed = 0;
        ParentScene.SetDrag(true);
        ParentScene.Drag(mSpeed);
        dragStartPos = UnityEngine.Event.current.mousePosition;
      }
      else
      {
        ParentScene.SetDrag(false);
      }

      // Consumes the drag so later GUI code in this frame doesn't also handle it.
      UnityEngine.Event.current.Use();
    }
    else
    {
      //подсвечиваем объекты на сцене под курсором
      if (mIsDragging)
      {
        ParentScene.HighlightSceneObject();
      }
    }
    if (Event.current.type == UnityEngine.EventType.MouseUp)
    {
      ParentScene.ResetHighlightSceneObject();
      // A flick is judged from the last drag delta times the frame time: 30 pixels at 0.016
      // seconds gives 0.48, above 0.4, and a positive delta calls ScrollPrev. A smaller value
      // counts as a tap: the camera settles and, if input is free and outside the control regions,
      // the object under the pointer is checked.
      if (Mathf.Abs(mSpeed * Time.deltaTime) > 0.4f)
      {
        if (mSpeed > 0.0f)
        {
          ParentScene.ScrollPrev();
        }
        if (mSpeed < 0.0f)
        {
          ParentScene.ScrollNext();
        }
      }
      else
      {
        ParentScene.MoveCameraToPos();

        if (!IsInputBlocked && !IsControlRegionContainsTouch())
        {
          ParentScene.CheckUnderObject();
        }
      }
      mSpeed = 0.0f;
      mIsDragging = false;
    }
  }

  internal void Init()
  {
    needsRefresh = false;
    // The HUD is created first because both panel rects come from its design rects.
    _HudCtrl = new ScrolledScreenPanel();
    _HudCtrl.Rect = World.BaseWindowRect;
    this._QuadControl = new LeftStickCanvas();
    _QuadControl.Rect = _HudCtrl.DesignRect_LeftStick.ScreenRect;
    this._StickControl = new RightStickPane();
    _StickControl.Rect = _HudCtrl.DesignRect_RightStick.ScreenRect;

    this.mCtrl1Rect = _HudCtrl.DesignRect_LeftStick.ScreenRect;
    this.mCtrl2Rect = _HudCtrl.DesignRect_RightStick.ScreenRect;

    mStick2Btns[0] = _StickControl.Button;
    mStick2Btns[1] = _StickControl.ArrowR2Button;
    mStick2Btns[2] = _StickControl.ArrowR3Button;
    mStick2Btns[3] = _StickControl.ArrowR1LowerButton;
    mStick2Btns[4] = _StickControl.ArrowR2LowerButton;

    mStick1Btns[0] = _QuadControl.Button;
    mStick1Btns[1] = _QuadControl.Button_1;
    mStick1Btns[2] = _QuadControl.Button_2;
    mStick1Btns[3] = _QuadControl.Button_3;
    mStick1Btns[4] = _QuadControl.Button_4;
    InitBtns();
    // Replaces the static camera-moved handler, so only the most recently initialised controller
    // receives it.
    Scene.CameraPosInLocationChanged = new CameraPosDelegate(HideUIOnCamMovied);
    ResetViewJ2Btns(5);
    UpdateBtns(5);
    needsRefresh = true;
  }

  private void InitBtns()
  {
    // Both arrays must be fully filled before this point, because every slot gets a click
    // delegate.
    for (int i = 0; i < mStick2Btns.Length; i++)
    {
      mStick2Btns[i].ClickEvent = new ElementBase.ClickEventDelegate(OnStick2BtnClical);
    }
    for (int i = 0; i < mStick1Btns.Length; i++)
    {
      mStick1Btns[i].ClickEvent = new ElementBase.ClickEventDelegate(OnStick1BtnClical);
    }
  }
} //LocationScrollController
