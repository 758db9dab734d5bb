/*
 * Click handlers for the market screen. Most buttons call World.ChangeScreen with a new, empty
 * ScreenState2. One button starts the m_Facebook login. The scroll button only opens a "coming
 * soon" notice dialog and leaves the screen as it is.
 */
using System;
using IxtaFen;
using UnityEngine;

internal partial class MarketScreen
{
   internal override void Show(bool bShow) {}

   private void OnButtonClick(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.arena, new ScreenState2());
   }

   private void OnButton1Click(object sender, ElementEventArgs e) {
      World.m_Facebook.Login();
   }

   private void OnColoredButtonClick(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.intro, new ScreenState2());
   }

   private void OnOpenScrollClick(object sender, ElementEventArgs e) {
      World.ShowDialog("ib_notice", Locale.GetText(ClientTextId.BTN_MARKET), Locale.GetText(ClientTextId.DLG_MARKET_COMING_SOON), SoundKind.ui_message);
   }

   private void OnButton2Click(object sender, ElementEventArgs e) {
      World.ChangeScreen(ScreenId.inf_board, new ScreenState2());
   }

   private void OnTableClick(object sender, ElementEventArgs e) {
      // Set before the screen change, so the value already holds tower when the table_cost screen
      // starts.
      CostTableScreen.CurrentScreenID = ScreenId.tower;
      World.ChangeScreen(ScreenId.table_cost, new ScreenState2());
   }
}
