/// <summary>
/// Builds a 550 by 350 panel with three equal background boxes in a row, a red colored button
/// placed over the third box, and an unchecked toggle below them. The constructor calls Init, which
/// creates each element, sets its geometry, color and style, and registers it with AddElement in a
/// fixed order. Every element uses Relative layout and carries a ParentRect matching the canvas
/// size, so resizing the canvas means editing each of those rectangles too. Public fields keep a
/// reference to each element for code that works with the panel after Init.
/// </summary>
public class ToggleCanvas : IxtaFen.Canvas
{
    public IxtaFen.Box Box;
    public IxtaFen.Box Box_1;
    public IxtaFen.Box Box_2;
    public IxtaFen.ButtonColored ButtonColored;
    public IxtaFen.ToggleButton ToggleButton;
    
    public ToggleCanvas()
    {
        Init();
    }
    
    /// <summary>
    /// Each call builds new element instances and reassigns the fields. The constructor is the only
    /// caller shown.
    /// </summary>
    public void Init()
    {
        this.Rect = new UnityEngine.Rect(0f, 0f, 550f, 350f);
        this.CanvasName = @"New_Canvas";
        this.Box = new IxtaFen.Box(this);
        this.Box.ElementName = @"Box";
        // The boxes are 30 wide and start at x 0, 35 and 70, so each one begins 5 units after the
        // previous one ends (0 + 30 + 5 = 35).
        this.Box.Rect = new UnityEngine.Rect(0f, 0f, 30f, 25f);
        this.Box.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Box.Text = string.Empty;
        this.Box.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Box.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.Box.Style = StyleSkinManager.GetStyle(@"LabelWinBackGround", this.Box.Style);
        this.Box.HandleClick = false;
        this.AddElement(this.Box);
        this.Box_1 = new IxtaFen.Box(this);
        this.Box_1.ElementName = @"Box_1";
        this.Box_1.Rect = new UnityEngine.Rect(35f, 0f, 30f, 25f);
        this.Box_1.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Box_1.Text = string.Empty;
        this.Box_1.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Box_1.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.Box_1.Style = StyleSkinManager.GetStyle(@"LabelWinBackGround", this.Box_1.Style);
        this.Box_1.HandleClick = false;
        this.AddElement(this.Box_1);
        this.Box_2 = new IxtaFen.Box(this);
        this.Box_2.ElementName = @"Box_2";
        this.Box_2.Rect = new UnityEngine.Rect(70f, 0f, 30f, 25f);
        this.Box_2.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Box_2.Text = string.Empty;
        this.Box_2.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Box_2.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.Box_2.Style = StyleSkinManager.GetStyle(@"LabelWinBackGround", this.Box_2.Style);
        this.Box_2.HandleClick = false;
        this.AddElement(this.Box_2);
        this.ButtonColored = new IxtaFen.ButtonColored(this);
        this.ButtonColored.ElementName = @"ButtonColored";
        // Placed inside Box_2: it spans x 70.52 to 100.12 against the box's 70 to 100, and y 5.41
        // to 19.81 within the box's 0 to 25. It overhangs the box's right edge by about 0.12.
        this.ButtonColored.Rect = new UnityEngine.Rect(70.51818f, 5.414287f, 29.59999f, 14.4f);
        this.ButtonColored.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ButtonColored.Text = string.Empty;
        // The red Color here pairs with EColor PlayerAttribute.red, so changing one without the
        // other leaves the two out of step.
        this.ButtonColored.Color = new UnityEngine.Color(1f, 0f, 0f, 1f);
        this.ButtonColored.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.ButtonColored.HandleClick = false;
        this.ButtonColored.LabelStyle = StyleSkinManager.GetStyle(@"label", this.ButtonColored.LabelStyle);
        this.ButtonColored.EColor = PlayerAttribute.red;
        this.ButtonColored.BorderLeft = 50;
        this.ButtonColored.BorderRight = 50;
        this.ButtonColored.BorderTop = 20;
        this.ButtonColored.BorderBottom = 20;
        this.ButtonColored.TextColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ButtonColored.Alignment = UnityEngine.TextAnchor.MiddleCenter;
        this.AddElement(this.ButtonColored);
        this.ToggleButton = new IxtaFen.ToggleButton(this);
        this.ToggleButton.ElementName = @"ToggleButton";
        // Sits below Box_1's column (x 35 to 65), starting at y 45, clear of the row of boxes,
        // which ends at y 25.
        this.ToggleButton.Rect = new UnityEngine.Rect(45f, 45f, 20f, 20f);
        this.ToggleButton.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ToggleButton.Text = @"ToggleButton";
        this.ToggleButton.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ToggleButton.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.ToggleButton.Value = false;
        this.ToggleButton.HandleClick = false;
        this.ToggleButton.Style = StyleSkinManager.GetStyle(@"toggle", this.ToggleButton.Style);
        this.AddElement(this.ToggleButton);
    }
}
