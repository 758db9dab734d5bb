/*
 * Runs a tutorial step that shows a hand tracing from one screen point to another while location
 * scrolling is blocked. Start converts the step's two percentage positions to pixels and
 * subscribes to location changes, and Stop unsubscribes, unblocks input and calls Notify.
 */
using IxtaFen;
using UnityEngine;

internal partial class HandTraceTutorialAction : TBaseAction {
   private HandTutorialElement hand;
   private int targetLocation;
   private Vector2 startPoint;
   private Vector2 endPoint;

   public HandTraceTutorialAction() {
      targetLocation = -1;
   }

   internal override void Draw() {
      if (m_Window != null) {
         m_Window.Draw();
      }
      base.Draw();
   }

   protected override void Start(ElementTutorial parametrs) {
      targetLocation = parametrs.m_Targetlocation;
      InitWindow("label", DrawWindow, false);
      LocationScrollController.IsInputBlocked = true;
      Scene.LocationChanged += OnLocationChanged;
      // Positions are percentages of the base window; e.g. x 25 on an 800-wide window gives 200.
      startPoint = new Vector2(World.BaseWindowRect.width * parametrs.m_PositionsPrcnt[0].x / 100f, World.BaseWindowRect.height * parametrs.m_PositionsPrcnt[0].y / 100f);
      endPoint = new Vector2(World.BaseWindowRect.width * parametrs.m_PositionsPrcnt[1].x / 100f, World.BaseWindowRect.height * parametrs.m_PositionsPrcnt[1].y / 100f);
      StartHandTrace();
      hand.AttachTexture("hand_trace");
      StartDone();
   }

   protected override void Stop() {
      Scene.LocationChanged -= OnLocationChanged;
      LocationScrollController.IsInputBlocked = false;
      if (World.UseDebugLog) {
         Debug.LogError("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<  LOCK >>>>>>>>>>>>>>>>>>>>>>>>>>>> 11111111111111111111");
      }
      Notify(null, null);
   }

   /// <summary>
   /// Clears the window and sets m_Stop without running Stop, so input blocking and the location
   /// subscription are not undone here.
   /// </summary>
   internal override void ResetLocks() {
      m_Window = null;
      m_Stop = true;
   }
}
