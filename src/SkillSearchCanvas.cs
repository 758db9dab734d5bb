public partial class SkillSearchCanvas : IxtaFen.Canvas
{

    /// <summary>
    /// The three toggles share one size (19.09231 by 46.20739) and differ only in x position, icon
    /// key and starting Value.
    /// </summary>
    public IxtaFen.ToggleButton ToggleButtonWeak;
    public IxtaFen.ToggleButton ToggleButtonEven;
    public IxtaFen.ToggleButton ToggleButtonStrong;
    /// <summary>
    /// Each label sits under the toggle of the same suffix; its text comes from a LocaleID, not
    /// from Text.
    /// </summary>
    public IxtaFen.Label LabelWeak;
    public IxtaFen.Label LabelEven;
    public IxtaFen.Label LabelStrong;

    /// <summary>
    /// All elements are created and registered in Init, so the public fields are non-null as soon
    /// as the constructor returns.
    /// </summary>
    public SkillSearchCanvas()
        : base()
    {
        Init();
    }

    /// <summary>
    /// Calling Init again builds new elements, passes them to AddElement a second time and repoints
    /// the fields at the new instances.
    /// </summary>
    public void Init()
    {
        // UI 'properties'
        this.Rect = new UnityEngine.Rect(0f, 0f, 325f, 135f);
        // The canvas size set above, 325 by 135, is the same width and height given to every
        // element's ParentRect below.
        this.CanvasName = "Arena_findBySkill";
        this.Description = "Канва поиска по скилам";

        // Элементы
        this.ToggleButtonWeak = new IxtaFen.ToggleButton(this);
        this.ToggleButtonWeak.ElementName = "ToggleButtonWeak";
        // Toggle x positions run 10.5, 40.2 and 70.48, so the buttons are spaced about 30 units
        // apart in one row near y = 1.
        this.ToggleButtonWeak.Rect = new UnityEngine.Rect(10.5f, 1.050006f, 19.09231f, 46.20739f);
        this.ToggleButtonWeak.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ToggleButtonWeak.Text = string.Empty;
        this.ToggleButtonWeak.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        // Every element repeats the same ParentRect; if the canvas Rect changes, these six copies
        // must be changed to match.
        this.ToggleButtonWeak.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        // Only the Even toggle starts with Value true, so the canvas opens with that option on and
        // the other two off.
        this.ToggleButtonWeak.Value = false;
        this.ToggleButtonWeak.HandleClick = false;
        // The load callback is passed together with a null second argument; each element gets its
        // own callback object and handler.
        ResourceCallback weakIconCallback = new ResourceCallback(new LoadCallback(OnWeakIconLoaded), null);
        // The result of Load is cast straight to Texture2D, so a resource of another type under
        // this key makes the cast throw, while null passes through.
        this.ToggleButtonWeak.Icon = (UnityEngine.Texture2D)ResourceCache.Load("b_i_weak", weakIconCallback);
        this.ToggleButtonWeak.Rotation = 0f;
        // All three toggles use the "ToggleEllowGray" style, with the element's current style
        // passed as the second argument.
        this.ToggleButtonWeak.Style = StyleSkinManager.GetStyle("ToggleEllowGray", this.ToggleButtonWeak.Style);
        this.AddElement(this.ToggleButtonWeak);

        this.ToggleButtonEven = new IxtaFen.ToggleButton(this);
        this.ToggleButtonEven.ElementName = "ToggleButtonEven";
        this.ToggleButtonEven.Rect = new UnityEngine.Rect(40.19998f, 0.7500063f, 19.09231f, 46.20739f);
        this.ToggleButtonEven.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ToggleButtonEven.Text = string.Empty;
        this.ToggleButtonEven.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ToggleButtonEven.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        // Starting state of the Even toggle; see the Weak toggle for the shared rule.
        this.ToggleButtonEven.Value = true;
        this.ToggleButtonEven.HandleClick = false;
        ResourceCallback evenIconCallback = new ResourceCallback(new LoadCallback(OnEvenIconLoaded), null);
        this.ToggleButtonEven.Icon = (UnityEngine.Texture2D)ResourceCache.Load("b_i_even", evenIconCallback);
        this.ToggleButtonEven.Rotation = 0f;
        this.ToggleButtonEven.Style = StyleSkinManager.GetStyle("ToggleEllowGray", this.ToggleButtonEven.Style);
        this.AddElement(this.ToggleButtonEven);

        this.ToggleButtonStrong = new IxtaFen.ToggleButton(this);
        this.ToggleButtonStrong.ElementName = "ToggleButtonStrong";
        // Same size as the other two toggles; x = 70.4846 gives the 30-unit step from the Even
        // toggle at 40.2.
        this.ToggleButtonStrong.Rect = new UnityEngine.Rect(70.4846f, 0.7481573f, 19.09231f, 46.20739f);
        this.ToggleButtonStrong.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.ToggleButtonStrong.Text = string.Empty;
        this.ToggleButtonStrong.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.ToggleButtonStrong.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        // Starts off, like the Weak toggle.
        this.ToggleButtonStrong.Value = false;
        this.ToggleButtonStrong.HandleClick = false;
        ResourceCallback strongIconCallback = new ResourceCallback(new LoadCallback(OnStrongIconLoaded), null);
        this.ToggleButtonStrong.Icon = (UnityEngine.Texture2D)ResourceCache.Load("b_i_strong", strongIconCallback);
        this.ToggleButtonStrong.Rotation = 0f;
        this.ToggleButtonStrong.Style = StyleSkinManager.GetStyle("ToggleEllowGray", this.ToggleButtonStrong.Style);
        this.AddElement(this.ToggleButtonStrong);

        this.LabelWeak = new IxtaFen.Label(this);
        this.LabelWeak.ElementName = "LabelWeak";
        // Label y = 47 puts it just below the toggles, whose top is near 1 and height is 46.2, so
        // 1 + 46.2 ends at about 47.
        this.LabelWeak.Rect = new UnityEngine.Rect(6.808829f, 47f, 26.59998f, 12.5f);
        this.LabelWeak.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.LabelWeak.Text = string.Empty;
        this.LabelWeak.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelWeak.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        ResourceCallback weakFontCallback = new ResourceCallback(new LoadCallback(OnWeakFontLoaded), null);
        // The three labels load the same "font_6" key, each with its own callback; the cast to
        // Font throws if that key holds another type.
        this.LabelWeak.Font = (UnityEngine.Font)ResourceCache.Load("font_6", weakFontCallback);
        this.LabelWeak.TextColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelWeak.Alignment = UnityEngine.TextAnchor.MiddleCenter;
        // Text is left empty above, and the displayed wording is chosen by this LocaleID.
        this.LabelWeak.LocaleID = ClientTextId.LBL_WEAK;
        this.LabelWeak.Rotation = 0f;
        this.LabelWeak.Style = StyleSkinManager.GetStyle("LabelHeroPet", this.LabelWeak.Style);
        // Labels take clicks (HandleClick true) while the toggles above are set to false.
        this.LabelWeak.HandleClick = true;
        this.AddElement(this.LabelWeak);

        this.LabelEven = new IxtaFen.Label(this);
        this.LabelEven.ElementName = "LabelEven";
        // Label x values 6.81, 36.36 and 66.36 step by about 30, matching the toggle spacing;
        // widths differ slightly (26.6, 26.9, 27.8).
        this.LabelEven.Rect = new UnityEngine.Rect(36.35876f, 47f, 26.89998f, 12.6f);
        this.LabelEven.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.LabelEven.Text = string.Empty;
        this.LabelEven.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelEven.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        ResourceCallback evenFontCallback = new ResourceCallback(new LoadCallback(OnEvenFontLoaded), null);
        this.LabelEven.Font = (UnityEngine.Font)ResourceCache.Load("font_6", evenFontCallback);
        this.LabelEven.TextColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelEven.Alignment = UnityEngine.TextAnchor.MiddleCenter;
        this.LabelEven.LocaleID = ClientTextId.LBL_EVEN;
        this.LabelEven.Rotation = 0f;
        this.LabelEven.Style = StyleSkinManager.GetStyle("LabelHeroPet", this.LabelEven.Style);
        this.LabelEven.HandleClick = true;
        this.AddElement(this.LabelEven);

        this.LabelStrong = new IxtaFen.Label(this);
        this.LabelStrong.ElementName = "LabelStrong";
        this.LabelStrong.Rect = new UnityEngine.Rect(66.35876f, 47f, 27.79998f, 12.6f);
        this.LabelStrong.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
        this.LabelStrong.Text = string.Empty;
        this.LabelStrong.Color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelStrong.ParentRect = new UnityEngine.Rect(662.5f, 372f, 325f, 135f);
        ResourceCallback strongFontCallback = new ResourceCallback(new LoadCallback(OnStrongFontLoaded), null);
        this.LabelStrong.Font = (UnityEngine.Font)ResourceCache.Load("font_6", strongFontCallback);
        this.LabelStrong.TextColor = new UnityEngine.Color(1f, 1f, 1f, 1f);
        this.LabelStrong.Alignment = UnityEngine.TextAnchor.MiddleCenter;
        // The Strong label is the widest of the three, at 27.8.
        this.LabelStrong.LocaleID = ClientTextId.LBL_STRONG;
        this.LabelStrong.Rotation = 0f;
        this.LabelStrong.Style = StyleSkinManager.GetStyle("LabelHeroPet", this.LabelStrong.Style);
        // Same click setting as the other two labels.
        this.LabelStrong.HandleClick = true;
        this.AddElement(this.LabelStrong);
    }
}
