/*
 * Forwards the given name to the callback as its sender.
 */
using System;

internal class NamePassThroughAction : Action {
   internal NamePassThroughAction(string name, EventHandler e) {
      if (e != null) {
         e(name, null);
      }
   }
}
