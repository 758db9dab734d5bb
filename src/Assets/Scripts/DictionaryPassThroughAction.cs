/*
 * Forwards the dictionary unchanged to the callback as sender; with a null callback nothing
 * happens.
 */
using System;
using System.Collections.Generic;

internal class DictionaryPassThroughAction : Action {
   internal DictionaryPassThroughAction(Dictionary<string, object> ht_table, EventHandler e) {
      if (e != null) {
         e(ht_table, null);
      }
   }
}
