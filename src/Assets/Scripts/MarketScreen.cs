/*
 * Shows the market screen on one full-window canvas, hiding the top and side panels while it is
 * open. Init must run before Draw, since it creates the canvas, wires each button's click handler
 * and sizes the back button to the canvas template.
 */
using IxtaFen;
using UnityEngine;

internal partial class MarketScreen : ScreenBase {
   private MarketCanvas canvas;

   public MarketScreen() {}

   internal override void Draw() {
      canvas.Draw();
      base.Draw();
   }

   internal override ScreenId ScreenID {
      get { return ScreenId.market; }
   }

   internal override int GetStartStepTutorial(int step) {
      return -1;
   }

   internal override void ShowHUD() {
      World.Instance.EventController.SetTopPanelVisible(false);
      World.Instance.EventController.SetSidePanelVisible(false);
   }

   internal override void Init(object state) {
      canvas = new MarketCanvas();
      canvas.Rect = World.BaseWindowRect;
      m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
      canvas.Button.ClickEvent = OnButtonClick;
      canvas.Button_1.ClickEvent = OnButton1Click;
      canvas.OpenScroll.ClickEvent = OnOpenScrollClick;
      canvas.Button_2.ClickEvent = OnButton2Click;
      canvas.ButtonColored.ClickEvent = OnColoredButtonClick;
      canvas.Button_table.ClickEvent = OnTableClick;
      m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
      // Four of the wired buttons start hidden; ButtonColored and Button_table stay visible.
      canvas.Button.IsVisible = false;
      canvas.Button_1.IsVisible = false;
      canvas.OpenScroll.IsVisible = false;
      canvas.Button_2.IsVisible = false;
   }

   /// <summary>
   /// Back returns to the previous screen through World.GoBack.
   /// </summary>
   protected override void Back(object sender, ElementEventArgs eventData) {
      World.GoBack();
   }

   public override IxtaFen.Canvas GetScreenCanvas() {
      return canvas;
   }
}
