/*
 * Builds two player records from a sync reply, makes the one that is not the local player the
 * right-hand compare character, and opens the sync screen with the local player's experience,
 * gender, name, race and ID.
 */
using System;
using System.Collections.Generic;

internal class FacebookSyncAction2 : Action {
   internal FacebookSyncAction2(Dictionary<string, object> tbl, EventHandler evnt) {
      if (World.Instance.LoginHandler != null) {
         World.Instance.LoginHandler.isWaiting = false;
      }
      PlayerData firstUser = new PlayerData(BattleSide.existing);
      PlayerData secondUser = new PlayerData(BattleSide.existing);
      PlayerData.Initialize(firstUser);
      PlayerData.Initialize(secondUser);
      // tbl must hold user1 and user2, each with a user dictionary; a missing key or a value of
      // another type throws before any screen change.
      Dictionary<string, object> firstData = (Dictionary<string, object>)((Dictionary<string, object>)tbl["user1"])["user"];
      Dictionary<string, object> secondData = (Dictionary<string, object>)((Dictionary<string, object>)tbl["user2"])["user"];
      firstUser.ApplyUserTable(firstData, true);
      secondUser.ApplyUserTable(secondData, true);
      // When neither ID matches the local player, the first user becomes the right-hand character.
      if (firstUser.m_UserID == World.Instance.Player.m_UserID) {
         HeroCompareScreen.RightCharacter = secondUser;
      } else {
         HeroCompareScreen.RightCharacter = firstUser;
      }
      HeroInfo info = new HeroInfo();
      info.experience = World.Instance.Player.GetExperience();
      info.gender = World.Instance.Player.CurrGender;
      info.name = World.Instance.Player.GetName();
      info.race = World.Instance.Player.CurrRace;
      info.id = World.Instance.Player.m_UserID;
      World.ChangeScreen(ScreenId.facebook_synch, new ScreenState2(), info);
   }
}
