/*
 * Passes the URL straight to the callback as its sender.
 */
using System;

internal class UrlPassThroughAction : Action {
   internal UrlPassThroughAction(string _url, EventHandler e) {
      if (e != null) {
         e(_url, null);
      }
   }
}
