/*
 * Turns a list of server event records into notifications. Each record's "event" dictionary is
 * read in turn: every kind 29 record starts its own mail confirmation, and the rest are folded
 * into one summary keyed by kind. That summary is started once after the loop, before the callback
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class EventSummaryAction : Action {
   private Dictionary<string, object> summaryData;

   internal EventSummaryAction(ArrayList ht_table, EventHandler e) {
      string[] parts;
      // When the plugin result's first '^' field is 7 or 8, nothing is dispatched and the callback
      // is not invoked.
      if (World.rezultfromplugin != string.Empty) {
         parts = World.rezultfromplugin.Split('^');
         if (parts[0] == "7" || parts[0] == "8") {
            return;
         }
      }
      NotificationData summary = new NotificationData();
      summary.Request = NotificationCode.SUMMARY_EVENT;
      for (int index = 0; index < ht_table.Count; index++) {
         Dictionary<string, object> eventData = (Dictionary<string, object>)((Dictionary<string, object>)ht_table[index])["event"];
         if (eventData.ContainsKey("kind")) {
            if (eventData["kind"].ToString() == "29") {
               string date = string.Empty;
               // The date is now plus time_left seconds, in short date form with slashes turned to
               // dots; without time_left it stays empty.
               if (eventData.ContainsKey("time_left")) {
                  int seconds = (int)eventData["time_left"];
                  TimeSpan span = new TimeSpan(0, 0, seconds);
                  DateTime time = DateTime.Now + span;
                  date = time.ToShortDateString().Replace("/", ".");
               }
               NotificationData mailRequest = new NotificationData();
               mailRequest.Fields.Add("time_left", date);
               mailRequest.Request = NotificationCode.MAIL_REQUIRED_CONFIRM;
               World.Instance.StartCoroutine("EventsEx", mailRequest);
               continue;
            }
            string kind = eventData["kind"].ToString().Trim();
            // Kinds 3, 4, 11 and 15 share key 3; the surrounding commas keep a kind like 1 from
            // matching inside 11.
            if (",3,4,11,15,".Contains("," + kind + ",")) {
               kind = "3";
            }
            // The first event of a kind stores its dictionary; the second replaces it with the
            // count 2, and later ones add 1, so three kind 4 events leave key 3 holding 3.
            if (summary.Fields.ContainsKey(kind)) {
               if (summary.Fields[kind].GetType() == typeof(int)) {
                  summary.Fields[kind] = (int)summary.Fields[kind] + 1;
               } else {
                  summary.Fields[kind] = 2;
               }
            } else {
               summary.Fields.Add(kind, eventData);
            }
         }
      }
      if (summary.Fields.Count > 0) {
         World.Instance.StartCoroutine("EventsEx", summary);
      }
      if (e != null) {
         e(null, null);
      }
   }
}
