/*
 * Hands the received list straight to the callback as its sender, with null event arguments.
 */
using System;
using System.Collections;

internal class ArrayListPassThroughAction : Action {
   internal ArrayListPassThroughAction(ArrayList ht_table, EventHandler e) {
      if (e != null) {
         e(ht_table, null);
      }
   }
}
