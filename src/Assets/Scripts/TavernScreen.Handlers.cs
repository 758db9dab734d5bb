/*
 * Tavern screen handlers. Clicking the bartender, the stranger or the slot switches to that screen
 * with an empty ScreenState2. Each Init*Animation starts a named animation on one of the canvas's
 * AnimationsGUI elements and keeps the returned handle in a field.
 */
using System;
using IxtaFen;
using UnityEngine;

internal partial class TavernScreen
{
   internal override void Show(bool bShow) {}

   private void OnBartenderClick(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.bartender, new ScreenState2());
   }

   private void OnStrangerClick(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.suspicious_stranger, new ScreenState2());
   }

   private void OnSlotClick(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.slot_mashine, new ScreenState2());
   }

   private void InitBartenderAnimation() {
      // The canvas field is dereferenced here, so the canvas must be built before any of these
      // Init methods runs.
      bartenderAnimation = AnimationStarter.Play(canvas.AnimationsGUI_bartender, "tavern_bartender");
   }

   private void InitStrangerAnimation() {
      strangerAnimation = AnimationStarter.Play(canvas.AnimationsGUI_stranger, "tavern_stranger");
   }

   private void InitRatAnimation() {
      ratAnimation = AnimationStarter.Play(canvas.AnimationsGUI_rat, "tavern_rat");
   }

   private void InitSlotAnimation() {
      slotAnimation = AnimationStarter.Play(canvas.AnimationsGUI_slot, "tavern_slot");
   }
}
