public partial class ChatCanvas : IxtaFen.Canvas
{
    /// <summary>
    /// Background box spanning 0 to 100.3 across and 0 to 100.4365 down; the message area sits
    /// inside that span and the input row sits just below it.
    /// </summary>
    public IxtaFen.Box Box;
    public IxtaFen.ScrollGroupChat ScrollGroupChat;
    public IxtaFen.TextField TextField;
    public IxtaFen.Button ButtonSend;
    public IxtaFen.ButtonTextureEx ButtonOnline;
    
    /// <summary>
    /// The constructor runs Init at once, so every public element field is set by the time the
    /// constructor returns.
    /// </summary>
    public ChatCanvas()
    {
        Init();
    }
    
    /// <summary>
    /// Init is public, so calling it again builds new element objects, repoints the fields at them
    /// and passes them to AddElement again.
    /// </summary>
    public void Init()
    {
        this.Rect = new UnityEngine.Rect(0f, 0f, 720f, 275f);
        this.CanvasName = @"MessagesCanvaChat";
        this.Box = new IxtaFen.Box(this);
        this.Box.ElementName = @"Box";
        this.Box.Rect = new UnityEngine.Rect(0f, 0f, 100.3f, 100.4365f);
        this.Box.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.Box.Text = string.Empty;
        this.Box.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        // This ParentRect, like the one on every element below, repeats the canvas size of 720 by
        // 275 from this.Rect, so a change to the canvas size needs the same edit in all five.
        this.Box.ParentRect = new UnityEngine.Rect(357f, 284.5f, 720f, 275f);
        this.Box.Rotation = 0f;
        this.Box.Style = StyleSkinManager.GetStyle(@"BoxChat", this.Box.Style);
        this.Box.HandleClick = false;
        this.AddElement(this.Box);
        this.ScrollGroupChat = new IxtaFen.ScrollGroupChat(this);
        this.ScrollGroupChat.ElementName = @"ScrollGroupChat";
        // Starts at y 2 and runs 96.62744 down, ending near 98.63, which keeps the message area
        // inside the box's 100.4365 height.
        this.ScrollGroupChat.Rect = new UnityEngine.Rect(0f, 2f, 100f, 96.62744f);
        this.ScrollGroupChat.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ScrollGroupChat.Text = @"ScrollGroup";
        this.ScrollGroupChat.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ScrollGroupChat.ParentRect = new UnityEngine.Rect(357f, 284.5f, 720f, 275f);
        this.ScrollGroupChat.HorizontalStyle = StyleSkinManager.GetStyle(@"horizontalscrollbar", this.ScrollGroupChat.HorizontalStyle);
        this.ScrollGroupChat.VerticalStyle = StyleSkinManager.GetStyle(@"verticalscrollbar", this.ScrollGroupChat.VerticalStyle);
        this.ScrollGroupChat.HandleClick = false;
        this.ScrollGroupChat.Rotation = 0f;
        this.AddElement(this.ScrollGroupChat);
        this.TextField = new IxtaFen.TextField(this);
        this.TextField.ElementName = @"TextField";
        // The input row starts below the box, since y 107.2455 is past the box's 100.4365 height.
        // The field spans x -0.18 to about 69.32, which leaves a small gap before the send button
        // at 70.92.
        this.TextField.Rect = new UnityEngine.Rect(-0.1833333f, 107.2455f, 69.49986f, 15.5f);
        this.TextField.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.TextField.Text = @"TextField";
        this.TextField.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.TextField.ParentRect = new UnityEngine.Rect(357f, 284.5f, 720f, 275f);
        this.TextField.Value = string.Empty;
        this.TextField.MaxLength = 1000000;
        this.TextField.IsPasswordField = false;
        this.TextField.HandleClick = false;
        this.TextField.Rotation = 0f;
        this.TextField.Style = StyleSkinManager.GetStyle(@"TextfieldChat", this.TextField.Style);
        this.AddElement(this.TextField);
        this.ButtonSend = new IxtaFen.Button(this);
        this.ButtonSend.ElementName = @"ButtonSend";
        // At 20 wide from 70.92212, it ends at 90.92, just before the online button at 92.15. Its
        // height of 20 from 104.6364 covers the text field's 107.2455 to 122.7455 span.
        this.ButtonSend.Rect = new UnityEngine.Rect(70.92212f, 104.6364f, 20f, 20f);
        this.ButtonSend.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ButtonSend.Text = string.Empty;
        this.ButtonSend.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ButtonSend.ParentRect = new UnityEngine.Rect(357f, 284.5f, 720f, 275f);
        this.ButtonSend.HandleClick = false;
        this.ButtonSend.AudioClipName = @"ui_click";
        this.ButtonSend.Rotation = 0f;
        this.ButtonSend.Style = StyleSkinManager.GetStyle(@"button", this.ButtonSend.Style);
        this.AddElement(this.ButtonSend);
        this.ButtonOnline = new IxtaFen.ButtonTextureEx(this);
        this.ButtonOnline.ElementName = @"ButtonOnline";
        // Ends at 92.15 + 8.33 = 100.48, close to the box's right edge at 100.3, so the input row
        // spans about the box's width.
        this.ButtonOnline.Rect = new UnityEngine.Rect(92.15001f, 104.7f, 8.333333f, 20f);
        this.ButtonOnline.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ButtonOnline.Text = string.Empty;
        this.ButtonOnline.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ButtonOnline.ParentRect = new UnityEngine.Rect(357f, 284.5f, 720f, 275f);
        this.ButtonOnline.AudioClipName = @"ui_click";
        this.ButtonOnline.LabelColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ButtonOnline.HandleClick = false;
        this.ButtonOnline.ScaleMode = UnityEngine.ScaleMode.ScaleAndCrop;
        // Each of the four texture slots is loaded with its own LoadCallback bound to a separate
        // handler. Active and hover load the same resource name, and normal and disable load the
        // other.
        ResourceCallback loc1 = new ResourceCallback(new LoadCallback(this.OnButtonOnlineActiveLoaded), null);
        this.ButtonOnline.TextureActive = (UnityEngine.Texture2D) ResourceCache.Load(@"online_ov", loc1);
        ResourceCallback loc2 = new ResourceCallback(new LoadCallback(this.OnButtonOnlineHoverLoaded), null);
        this.ButtonOnline.TextureHover = (UnityEngine.Texture2D) ResourceCache.Load(@"online_ov", loc2);
        ResourceCallback loc3 = new ResourceCallback(new LoadCallback(this.OnButtonOnlineNormalLoaded), null);
        this.ButtonOnline.TextureNormal = (UnityEngine.Texture2D) ResourceCache.Load(@"online_on", loc3);
        ResourceCallback loc4 = new ResourceCallback(new LoadCallback(this.OnButtonOnlineDisableLoaded), null);
        this.ButtonOnline.TextureDisable = (UnityEngine.Texture2D) ResourceCache.Load(@"online_on", loc4);
        this.ButtonOnline.Rotation = 0f;
        this.AddElement(this.ButtonOnline);
    }
}
