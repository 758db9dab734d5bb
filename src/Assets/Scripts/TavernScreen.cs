/*
 * Shows the tavern screen: Init builds the full-window canvas, starts tutorial step 27 when the
 * TAVERN tutorial is not done, wires or hides three clickable characters depending on tooltips,
 * and starts four sprite animations. Music starts in Init only once loading is done, and again on
 * WakeUp. OnDestroy deletes each character animation element that exists, the background animation
 * and the canvas, then clears AnimationCleaner.
 */
using IxtaFen;
using UnityEngine;

internal partial class TavernScreen : ScreenBase {
   private TavernCanvas canvas;
   private SpriteAnimationClip bartenderAnimation;
   private SpriteAnimationClip ratAnimation;
   private SpriteAnimationClip strangerAnimation;
   private SpriteAnimationClip slotAnimation;

   public TavernScreen() {}

   internal override void Draw() {
      canvas.Draw();
      base.Draw();
   }

   internal override ScreenId ScreenID {
      get { return ScreenId.tavern; }
   }

   internal override int GetStartStepTutorial(int step) {
      // Tutorials on this screen always begin at step 27, whatever step is passed in.
      return 27;
   }

   protected override bool IsPossibleTutorStep(int step) {
      // Only steps 27 to 29 may run here; any other step gives false.
      switch (step) {
         case 27:
            return true;
         case 28:
            return true;
         case 29:
            return true;
         default:
            return false;
      }
   }

   internal override void WakeUp() {
      InitMusic(m_BgMusicClipName);
   }

   internal override void Init(object state) {
      if (ScreenHandler.CurrentState == LoadState.done) {
         InitMusic(m_BgMusicClipName);
      }
      if (!World.Instance.Preferences.IsTutorialDone("TAVERN")) {
         World.StartTutorialStep(27);
      }
      canvas = new TavernCanvas();
      canvas.Rect = World.BaseWindowRect;
      m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
      // With tooltips off the three buttons are hidden rather than left without handlers.
      if (World.TooltipsEnabled) {
         canvas.Button_barthender.HandleClick = true;
         canvas.Button_stranger.HandleClick = true;
         canvas.Button_Slot.HandleClick = true;
         canvas.Button_barthender.ClickEvent = OnBartenderClick;
         canvas.Button_stranger.ClickEvent = OnStrangerClick;
         canvas.Button_Slot.ClickEvent = OnSlotClick;
      } else {
         canvas.Button_barthender.IsVisible = false;
         canvas.Button_stranger.IsVisible = false;
         canvas.Button_Slot.IsVisible = false;
      }
      // The rat animation starts as well, although it has no button.
      InitBartenderAnimation();
      InitStrangerAnimation();
      InitRatAnimation();
      InitSlotAnimation();
   }

   internal override void ShowHUD() {}

   public override IxtaFen.Canvas GetScreenCanvas() {
      return canvas;
   }

   protected override void OnDestroy() {
      if (canvas != null) {
         if (canvas.AnimationsGUI_bartender != null) {
            canvas.AnimationsGUI_bartender.Delete();
         }
         if (canvas.AnimationsGUI_rat != null) {
            canvas.AnimationsGUI_rat.Delete();
         }
         if (canvas.AnimationsGUI_stranger != null) {
            canvas.AnimationsGUI_stranger.Delete();
         }
         if (canvas.AnimationsGUI_slot != null) {
            canvas.AnimationsGUI_slot.Delete();
         }
         canvas.DrawTextureAnimBg.Delete();
         canvas.Delete();
      }
      // Runs even when canvas is null, so the cleaner is always cleared on destroy.
      AnimationCleaner.Clear();
   }
}
