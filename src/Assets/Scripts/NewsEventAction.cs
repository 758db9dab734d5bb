/*
 * Runs the NewsEx coroutine on a dialog built from the table, then forwards the table.
 */
using System;
using System.Collections.Generic;

internal class NewsEventAction : Action {
   internal NewsEventAction(Dictionary<string, object> ht_table, EventHandler e) {
      Dialog news = new Dialog(ht_table);
      World.Instance.RunCoroutine("NewsEx", news);
      if (e != null) {
         e(ht_table, null);
      }
   }
}
