/*
 * Applies a received table to the local player, or to the right-hand compare character when the
 * compare screen is in heghts mode, then fires the callback once.
 */
using System;
using System.Collections.Generic;

internal class ApplyTableAction : Action {
   private EventHandler callback;

   internal ApplyTableAction(Dictionary<string, object> tbl, EventHandler evnt) {
      PlayerData player = World.Instance.Player;
      if (HeroCompareScreen.SelfInstance == HeroCompareMode.heghts) {
         player = HeroCompareScreen.RightCharacter;
      }
      player.ApplyTable(tbl);
      callback = evnt;
      if (callback != null) {
         callback.Invoke(null, null);
      }
   }
}
