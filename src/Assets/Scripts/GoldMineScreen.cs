/*
 * Shows the gold mine upgrade screen: it builds the markup for the mine's current level, fills its
 * placeholders from the level table, and draws and closes through the shared building window. Init
 * creates that window, which Draw, CloseDlg and GetScreenCanvas then use, and requests mansion
 * data from the server when the table reports a max level of 0 for the mine. The constructor and
 * OnDestroy pair the camera listener registration and removal.
 */
using System.Collections.Generic;

internal partial class GoldMineScreen : ScreenBase {
   private string contentTemplate = "\r\n                        <v style=LabelWinBackGround>\r\n                        <f>\r\n                        <t text=[loc:772]>\r\n                        <f>\r\n                        </v>\r\n                    \r\n                    <p space=10>\r\n                    \r\n                        <v style=LabelWinBackGround>\r\n                        <f>\r\n                        <t text=[loc:773] &reach>\r\n                        <f>\r\n                        </v>\r\n                    <f>";
   private string maxLevelTemplate = "\r\n                        <t text=[loc:774]>\r\n                        <v style=LabelWinBackGround;height=15%>\r\n                        <f>\r\n                        <t text=[loc:779]>\r\n                        <f>\r\n                        </v>\r\n                        ";

   internal GoldMineScreen() {
      m_Char.AddCameraListener(OnCameraMoved);
   }

   protected override void OnDestroy() {
      m_Char.RemoveCameraListener(OnCameraMoved);
   }

   public override string GetContent(Dictionary<string, string> dic) {
      int level = m_Char.GetBuildingLevel(BuildingType.golden_mine);
      Dictionary<string, string> levelData = BuildingLevelTable.GetLevelData(BuildingType.golden_mine, level);
      string content = string.Empty;
      // No data for the current level yields an empty string and leaves dic untouched.
      if (levelData == null || levelData.Count == 0) {
         return content;
      }
      // The markup comes from MaxLevelParams given both templates; the placeholder entries below
      // are added whatever it returns.
      content = MaxLevelParams(contentTemplate, maxLevelTemplate, BuildingType.golden_mine);
      // dic.Add throws if a key is already present, so dic must arrive without these keys.
      dic.Add("curr_lvl", level.ToString());
      dic.Add("m_lvl", (level + 1).ToString());
      dic.Add("gold", levelData["money_per_hour"]);
      // Cost shows money2 with the i_shroo icon when money1 is "0", otherwise money1 with the
      // i_gold icon; e.g. money1 "0" and money2 "15" give the first form with 15.
      string cost = levelData["money1"] == "0" ? "[c:#dc66c2ff]" + levelData["money2"] + "[i:i_shroo]" : "[c:#dea613ff]" + levelData["money1"] + "[i:i_gold]";
      dic.Add("cost", cost);
      return content;
   }

   internal override void Draw() {
      if (m_UpdateWnd != null) {
         m_UpdateWnd.Draw();
      }
      base.Draw();
   }

   internal override ScreenId ScreenID {
      get { return ScreenId.golden_mine; }
   }

   internal override void Show(bool bShow) {}

   internal override void ShowHUD() {}

   internal override int GetStartStepTutorial(int step) {
      return -1;
   }

   internal override void CloseDlg(bool escape) {
      base.CloseDlg(escape);
      m_UpdateWnd.CloseDlg();
   }

   internal override void Init(object state) {
      if (ScreenHandler.CurrentState == LoadState.done) {
         InitMusic(m_BgMusicClipName);
      }
      m_UpdateWnd = new BuildingManager(this, Locale.GetText(ClientTextId.BTN_GOLDMINE));
      m_BackBtn.Rect = m_UpdateWnd.GetBackRect();
      if (BuildingLevelTable.GetMaxLevel(BuildingType.golden_mine) == 0) {
         ServerHandler.SendPacketWithHandler(new MansionRequest(), OnMansion);
      }
   }

   public override IxtaFen.Canvas GetScreenCanvas() {
      if (m_UpdateWnd != null) {
         return m_UpdateWnd.GetCanvas();
      }
      return null;
   }
}
