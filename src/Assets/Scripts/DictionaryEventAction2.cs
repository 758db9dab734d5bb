/*
 * Passes the received dictionary to the callback as its sender; nothing else is done.
 */
using System;
using System.Collections.Generic;

internal class DictionaryEventAction2 : Action {
   internal DictionaryEventAction2(Dictionary<string, object> dic, EventHandler e) {
      if (e != null) {
         e(dic, null);
      }
   }
}
