public partial class NewsItemCanvas : IxtaFen.Canvas
{
    public IxtaFen.Box Box;
    public IxtaFen.DrawTexture DrawTexture;
    public IxtaFen.HTMLContent HTMLContent;
    public IxtaFen.Button Button;
    
    public NewsItemCanvas()
    {
        Init();
    }
    
    public void Init()
    {
        // Fixed row size of 660 by 60. Every element's ParentRect repeats that size, so changing
        // it needs the same edit throughout Init.
        this.Rect = new UnityEngine.Rect(0f, 0f, 660f, 60f);
        this.CanvasName = @"NewsItem";
        this.Box = new IxtaFen.Box(this);
        this.Box.ElementName = @"Box";
        // The background covers the full 0 to 100 span in both directions.
        this.Box.Rect = new UnityEngine.Rect(0f, 0f, 100f, 100f);
        this.Box.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Box.Text = string.Empty;
        this.Box.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Box.ParentRect = new UnityEngine.Rect(495f, 409.5f, 660f, 60f);
        this.Box.Rotation = 0f;
        this.Box.Style = StyleSkinManager.GetStyle(@"LabelWinBackGround", this.Box.Style);
        this.Box.HandleClick = false;
        this.AddElement(this.Box);
        this.DrawTexture = new IxtaFen.DrawTexture(this);
        this.DrawTexture.ElementName = @"DrawTexture";
        // Icon, text and button run left to right without overlap: the icon spans 2.12 to 8.03,
        // the HTML 9.71 to 75.01 and the button 76.51 to 99.42. The icon and text both start 13.33
        // down and end near 86.7, which leaves equal top and bottom margins.
        this.DrawTexture.Rect = new UnityEngine.Rect(2.121212f, 13.33333f, 5.909091f, 73.33334f);
        this.DrawTexture.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = @"DrawTexture";
        this.DrawTexture.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new UnityEngine.Rect(495f, 409.5f, 660f, 60f);
        // The texture is assigned from ResourceCache.Load's return value, and OnDrawTextureLoaded
        // is passed as the LoadCallback for that same request.
        ResourceCallback loc1 = new ResourceCallback(new LoadCallback(this.OnDrawTextureLoaded), null);
        this.DrawTexture.Texture = (UnityEngine.Texture2D) ResourceCache.Load(@"inf_inf", loc1);
        this.DrawTexture.ScaleMode = UnityEngine.ScaleMode.ScaleAndCrop;
        this.DrawTexture.Rotation = 0f;
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);
        this.HTMLContent = new IxtaFen.HTMLContent(this);
        this.HTMLContent.ElementName = @"HTMLContent";
        this.HTMLContent.Rect = new UnityEngine.Rect(9.712125f, 13.33333f, 65.29998f, 73.5f);
        this.HTMLContent.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.HTMLContent.Text = @"HTMLContent";
        this.HTMLContent.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.HTMLContent.ParentRect = new UnityEngine.Rect(495f, 409.5f, 660f, 60f);
        // The row starts with no HTML, so any text it shows has to be assigned to HtmlText after
        // construction.
        this.HTMLContent.HtmlText = string.Empty;
        this.HTMLContent.Rotation = 0f;
        // This is the only element in the row with HandleClick set to true; the box, icon and
        // button keep it false.
        this.HTMLContent.HandleClick = true;
        this.AddElement(this.HTMLContent);
        this.Button = new IxtaFen.Button(this);
        this.Button.ElementName = @"Button";
        this.Button.Rect = new UnityEngine.Rect(76.50909f, 10.1f, 22.91213f, 78.33334f);
        this.Button.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Button.Text = @"Button";
        this.Button.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.Button.ParentRect = new UnityEngine.Rect(495f, 409.5f, 660f, 60f);
        this.Button.HandleClick = false;
        this.Button.AudioClipName = @"ui_click";
        this.Button.Rotation = 0f;
        this.Button.Style = StyleSkinManager.GetStyle(@"button", this.Button.Style);
        this.AddElement(this.Button);
    }
}
