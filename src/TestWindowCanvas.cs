public partial class TestWindowCanvas : IxtaFen.Canvas
{

    /// <summary>
    /// Types below are written with the IxtaFen prefix, which keeps them from being read as these
    /// fields of the same names.
    /// </summary>
    public IxtaFen.WindowEx WindowEx;
    public IxtaFen.Button Button;
    public IxtaFen.DrawTexture DrawTexture;

    /// <summary>
    /// Init runs here, so WindowEx, Button and DrawTexture are set once the constructor returns.
    /// </summary>
    public TestWindowCanvas()
        : base()
    {
        Init();
    }

    public void Init()
    {
        // UI 'properties'
        this.Rect = new UnityEngine.Rect(0f, 0f, 550f, 350f);
        this.CanvasName = "ATest_1";
        this.Description = "Тестовое окно";

        // Элементы
        this.WindowEx = new IxtaFen.WindowEx(this);
        this.WindowEx.ElementName = "WindowEx";
        // The window covers x 5.85 to 94.56 and y 16.14 to 77.14 in the same units as the Button
        // and DrawTexture rects.
        this.WindowEx.Rect = new UnityEngine.Rect(5.854542f, 16.14286f, 88.70148f, 61f);
        this.WindowEx.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.WindowEx.Text = "WindowEx";
        this.WindowEx.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        // ParentRect width and height repeat the canvas size of 550 by 350; all three elements
        // carry this same value.
        this.WindowEx.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", this.WindowEx.StyleBackground);
        this.WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", this.WindowEx.StyleFrame);
        this.WindowEx.StyleTitle = StyleSkinManager.GetStyle("WindowTitle", this.WindowEx.StyleTitle);
        this.WindowEx.StyleButtons = StyleSkinManager.GetStyle("button", this.WindowEx.StyleButtons);
        // TitleText differs from Text ("WindowEx") set above; the title uses width 80 and a
        // vertical margin of -15.
        this.WindowEx.TitleText = "prprprprppr";
        this.WindowEx.ShowTitle = true;
        this.WindowEx.TitleWidth = 80f;
        this.WindowEx.TitleMarignY = -15f;
        this.WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.None;
        this.WindowEx.ButtonPadding = 10f;
        this.WindowEx.ButtonSize = 10f;
        this.WindowEx.WinOverButtonsPxl = 10f;
        // Only the window sets Depth; the Button and DrawTexture keep whatever default the
        // framework gives.
        this.WindowEx.Depth = 1;
        this.WindowEx.HandleClick = false;
        this.AddElement(this.WindowEx);

        this.Button = new IxtaFen.Button(this);
        this.Button.ElementName = "Button";
        // The 20 by 20 button at x 30.45, y 47.86 falls inside the window's area.
        this.Button.Rect = new UnityEngine.Rect(30.45455f, 47.85714f, 20f, 20f);
        this.Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Button.Text = "Button";
        this.Button.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Button.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        this.Button.HandleClick = false;
        this.Button.Style = StyleSkinManager.GetStyle("button", this.Button.Style);
        this.AddElement(this.Button);

        this.DrawTexture = new IxtaFen.DrawTexture(this);
        this.DrawTexture.ElementName = "DrawTexture";
        // The texture at x 66.09, y 25.86 also lies within the window's bounds.
        this.DrawTexture.Rect = new UnityEngine.Rect(66.09091f, 25.85714f, 20f, 20f);
        this.DrawTexture.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = "DrawTexture";
        this.DrawTexture.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new UnityEngine.Rect(394f, 128.5f, 550f, 350f);
        ResourceCallback textureCallback = new ResourceCallback(new LoadCallback(OnDrawTextureLoaded), null);
        // Load's result is cast to Texture2D, so another resource type under this key makes the
        // cast throw; ScaleToFit then keeps its aspect ratio inside the 20 by 20 rect.
        this.DrawTexture.Texture = (UnityEngine.Texture2D)ResourceCache.Load("arro_cen_lef_on", textureCallback);
        this.DrawTexture.ScaleMode = UnityEngine.ScaleMode.ScaleToFit;
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);
    }
}
