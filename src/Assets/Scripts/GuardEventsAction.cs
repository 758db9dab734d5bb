/*
 * Forwards each server event that has a kind as its own notification. The kind number becomes the
 * notification code, the event dictionary itself becomes the fields, and the callback runs after
 * the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal class GuardEventsAction : Action {
   private Dictionary<string, object> events;

   internal GuardEventsAction(ArrayList ht_table, EventHandler e) {
      for (int index = 0; index < ht_table.Count; index++) {
         NotificationData request = new NotificationData();
         Dictionary<string, object> eventData = (Dictionary<string, object>)((Dictionary<string, object>)ht_table[index])["event"];
         if (eventData.ContainsKey("kind")) {
            request.Request = (NotificationCode)((int)eventData["kind"]);
            // Guard-finished events without experience get 0 added, directly in the source
            // dictionary.
            if (request.Request == NotificationCode.GUARD_FINISHED && !eventData.ContainsKey("experience")) {
               eventData.Add("experience", 0);
            }
            request.Fields = eventData;
            World.Instance.RunCoroutine("EventsEx", request);
         }
      }
      if (e != null) {
         e(null, null);
      }
   }
}
