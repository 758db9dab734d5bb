/*
 * Applies received user data to the local player, or in heghts compare mode to the right-hand
 * character, then raises BeforeApply, AfterApply and the callback in that order.
 */
using System;
using System.Collections.Generic;

internal class ApplyUserDataAction : Action {
   private EventHandler callback;
   internal static EventHandler BeforeApply;
   internal static EventHandler AfterApply;

   internal ApplyUserDataAction(Dictionary<string, object> tbl, EventHandler evnt) {
      PlayerData player = World.Instance.Player;
      if (HeroCompareScreen.SelfInstance == HeroCompareMode.heghts) {
         player = HeroCompareScreen.RightCharacter;
      }
      player.ApplyData(tbl);
      // Both static hooks run only after ApplyData has finished, so BeforeApply already sees the
      // new data.
      if (BeforeApply != null) {
         BeforeApply(null, null);
      }
      if (AfterApply != null) {
         AfterApply(null, null);
      }
      callback = evnt;
      if (callback != null) {
         callback.Invoke(null, null);
      }
   }
}
