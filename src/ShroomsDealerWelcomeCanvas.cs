/*
 * Builds a 370 by 355 menu: an HTML block across the top and a two-by-two grid of cells below it.
 * Each cell is a framed Box, a texture button with normal and active images, and a caption label
 * whose LocaleID is BTN_ADD_SHROOMS, BTN_ADD_GOLD, BTN_EDIT_HERO or BTN_EARN_SHROOMS. Init, run by
 * the constructor, creates, sets up and registers every element with AddElement in a fixed order,
 * so all public fields are filled once construction ends. Textures and caption fonts come from
 * ResourceCache, each load carrying a callback to a method of this partial class.
 */
using System.Runtime.CompilerServices;
using IxtaFen;
using UnityEngine;

public partial class ShroomsDealerWelcomeCanvas : IxtaFen.Canvas
{
    public ShroomsDealerWelcomeCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 370f, 355f);
        this.CanvasName = "ShroomsDealerWelcome";
        this.HTMLContent = new HTMLContent(this);
        this.HTMLContent.ElementName = "HTMLContent";
        // x -8.11 with width 116.3 reaches past both canvas edges. The block ends at y 28.83
        // (-0.67 + 29.50), overlapping the top frames that start at 28.10 by under one unit.
        this.HTMLContent.Rect = new Rect(-8.114865f, -0.6704226f, 116.3002f, 29.49991f);
        this.HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HTMLContent.Text = "HTMLContent";
        this.HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
        this.HTMLContent.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.HTMLContent.HtmlText = string.Empty;
        this.HTMLContent.Rotation = 0f;
        this.HTMLContent.HandleClick = true;
        this.AddElement(this.HTMLContent);
        this.ButtonEx_AddShrooms = new ButtonTextureEx(this);
        this.ButtonEx_AddShrooms.ElementName = "ButtonEx_AddShrooms";
        // The button covers 15.60 to 40.47 across and 29.21 to 55.12 down, inside the first frame
        // (6.02 to 49.02, 28.10 to 63.10).
        this.ButtonEx_AddShrooms.Rect = new Rect(15.60271f, 29.20704f, 24.86486f, 25.91549f);
        this.ButtonEx_AddShrooms.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ButtonEx_AddShrooms.Text = string.Empty;
        this.ButtonEx_AddShrooms.Color = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_AddShrooms.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.ButtonEx_AddShrooms.AudioClipName = "ui_click";
        this.ButtonEx_AddShrooms.LabelColor = new Color(1f, 1f, 1f, 1f);
        // HandleClick is false on all four texture buttons, the frames and the captions; only the
        // header HTMLContent sets it true.
        this.ButtonEx_AddShrooms.HandleClick = false;
        // ScaleToFit keeps each state texture's aspect ratio inside the button rect, so an image
        // of another shape leaves empty margins instead of stretching.
        this.ButtonEx_AddShrooms.ScaleMode = ScaleMode.ScaleToFit;
        ResourceCallback addShroomsActiveCallback = new ResourceCallback(new LoadCallback(this.OnAddShroomsActiveTextureLoaded), null);
        // Each button state gets its own load and callback, and each cast to Texture2D throws
        // InvalidCastException if Load returns another type.
        this.ButtonEx_AddShrooms.TextureActive = (Texture2D)ResourceCache.Load("buy_shroo_ov", addShroomsActiveCallback);
        ResourceCallback addShroomsNormalCallback = new ResourceCallback(new LoadCallback(this.OnAddShroomsNormalTextureLoaded), null);
        this.ButtonEx_AddShrooms.TextureNormal = (Texture2D)ResourceCache.Load("buy_shroo_on", addShroomsNormalCallback);
        this.ButtonEx_AddShrooms.Rotation = 0f;
        this.AddElement(this.ButtonEx_AddShrooms);
        // Box is added after ButtonEx_AddShrooms although its rect encloses the button's. If
        // AddElement order sets drawing order, the frame is drawn over the button, so weigh that
        // before reordering these calls.
        this.Box = new IxtaFen.Box(this);
        this.Box.ElementName = "Box";
        this.Box.Rect = new Rect(6.01757f, 28.09859f, 43f, 35f);
        this.Box.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.Box.Text = string.Empty;
        this.Box.Color = new Color(1f, 1f, 1f, 1f);
        this.Box.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.Box.Rotation = 0f;
        this.Box.Style = StyleSkinManager.GetStyle("labelwinbackground", this.Box.Style);
        this.Box.HandleClick = false;
        this.AddElement(this.Box);
        // ElementName is "Box_1" while the field is TopRightFrame, and the next two frames use
        // "Box_2" and "Box_3". Anything that finds elements by name must use those strings. This
        // frame is the top-right cell at x 50.32.
        this.TopRightFrame = new IxtaFen.Box(this);
        this.TopRightFrame.ElementName = "Box_1";
        this.TopRightFrame.Rect = new Rect(50.31888f, 28.17183f, 43f, 35f);
        this.TopRightFrame.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.TopRightFrame.Text = string.Empty;
        this.TopRightFrame.Color = new Color(1f, 1f, 1f, 1f);
        this.TopRightFrame.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.TopRightFrame.Rotation = 0f;
        this.TopRightFrame.Style = StyleSkinManager.GetStyle("labelwinbackground", this.TopRightFrame.Style);
        this.TopRightFrame.HandleClick = false;
        this.AddElement(this.TopRightFrame);
        // The bottom row starts at y 64.36 here and 64.10 for the next frame. That leaves about
        // 1.26 between the top-left frame's bottom at 63.10 and this one.
        this.BottomLeftFrame = new IxtaFen.Box(this);
        this.BottomLeftFrame.ElementName = "Box_2";
        this.BottomLeftFrame.Rect = new Rect(6.28784f, 64.36337f, 43f, 35f);
        this.BottomLeftFrame.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.BottomLeftFrame.Text = string.Empty;
        this.BottomLeftFrame.Color = new Color(1f, 1f, 1f, 1f);
        this.BottomLeftFrame.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.BottomLeftFrame.Rotation = 0f;
        this.BottomLeftFrame.Style = StyleSkinManager.GetStyle("labelwinbackground", this.BottomLeftFrame.Style);
        this.BottomLeftFrame.HandleClick = false;
        this.AddElement(this.BottomLeftFrame);
        this.BottomRightFrame = new IxtaFen.Box(this);
        this.BottomRightFrame.ElementName = "Box_3";
        this.BottomRightFrame.Rect = new Rect(50.40541f, 64.09999f, 43f, 35f);
        this.BottomRightFrame.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.BottomRightFrame.Text = string.Empty;
        this.BottomRightFrame.Color = new Color(1f, 1f, 1f, 1f);
        this.BottomRightFrame.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.BottomRightFrame.Rotation = 0f;
        this.BottomRightFrame.Style = StyleSkinManager.GetStyle("labelwinbackground", this.BottomRightFrame.Style);
        this.BottomRightFrame.HandleClick = false;
        this.AddElement(this.BottomRightFrame);
        this.ButtonEx_AddGold = new ButtonTextureEx(this);
        this.ButtonEx_AddGold.ElementName = "ButtonEx_AddGold";
        // Same size and y as ButtonEx_AddShrooms, shifted 43.48 right (59.08 - 15.60) into the
        // second column.
        this.ButtonEx_AddGold.Rect = new Rect(59.08378f, 29.20704f, 24.86486f, 25.91549f);
        this.ButtonEx_AddGold.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ButtonEx_AddGold.Text = string.Empty;
        this.ButtonEx_AddGold.Color = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_AddGold.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.ButtonEx_AddGold.AudioClipName = "ui_click";
        this.ButtonEx_AddGold.LabelColor = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_AddGold.HandleClick = false;
        this.ButtonEx_AddGold.ScaleMode = ScaleMode.ScaleToFit;
        ResourceCallback addGoldActiveCallback = new ResourceCallback(new LoadCallback(this.OnAddGoldActiveTextureLoaded), null);
        this.ButtonEx_AddGold.TextureActive = (Texture2D)ResourceCache.Load("buy_gold_ov", addGoldActiveCallback);
        ResourceCallback addGoldNormalCallback = new ResourceCallback(new LoadCallback(this.OnAddGoldNormalTextureLoaded), null);
        this.ButtonEx_AddGold.TextureNormal = (Texture2D)ResourceCache.Load("buy_gold_on", addGoldNormalCallback);
        this.ButtonEx_AddGold.Rotation = 0f;
        this.AddElement(this.ButtonEx_AddGold);
        this.ButtonEx_EditHero = new ButtonTextureEx(this);
        this.ButtonEx_EditHero.ElementName = "ButtonEx_EditHero";
        // Covers y 65.53 to 91.44, inside BottomLeftFrame's 64.36 to 99.36.
        this.ButtonEx_EditHero.Rect = new Rect(15.7527f, 65.52676f, 24.86486f, 25.91549f);
        this.ButtonEx_EditHero.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ButtonEx_EditHero.Text = string.Empty;
        this.ButtonEx_EditHero.Color = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_EditHero.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.ButtonEx_EditHero.AudioClipName = "ui_click";
        this.ButtonEx_EditHero.LabelColor = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_EditHero.HandleClick = false;
        this.ButtonEx_EditHero.ScaleMode = ScaleMode.ScaleToFit;
        ResourceCallback editHeroActiveCallback = new ResourceCallback(new LoadCallback(this.OnEditHeroActiveTextureLoaded), null);
        this.ButtonEx_EditHero.TextureActive = (Texture2D)ResourceCache.Load("edit_hero_ov", editHeroActiveCallback);
        ResourceCallback editHeroNormalCallback = new ResourceCallback(new LoadCallback(this.OnEditHeroNormalTextureLoaded), null);
        this.ButtonEx_EditHero.TextureNormal = (Texture2D)ResourceCache.Load("edit_hero_on", editHeroNormalCallback);
        this.ButtonEx_EditHero.Rotation = 0f;
        this.AddElement(this.ButtonEx_EditHero);
        this.ButtonEx_Earn = new ButtonTextureEx(this);
        this.ButtonEx_Earn.ElementName = "ButtonEx_Earn";
        // y 65.25 is about 0.28 above ButtonEx_EditHero's 65.53, matching the offset between the
        // two bottom frames (64.10 against 64.36).
        this.ButtonEx_Earn.Rect = new Rect(59.20271f, 65.24506f, 24.86486f, 25.91549f);
        this.ButtonEx_Earn.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ButtonEx_Earn.Text = string.Empty;
        this.ButtonEx_Earn.Color = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_Earn.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.ButtonEx_Earn.AudioClipName = "ui_click";
        this.ButtonEx_Earn.LabelColor = new Color(1f, 1f, 1f, 1f);
        this.ButtonEx_Earn.HandleClick = false;
        this.ButtonEx_Earn.ScaleMode = ScaleMode.ScaleToFit;
        ResourceCallback earnActiveCallback = new ResourceCallback(new LoadCallback(this.OnEarnActiveTextureLoaded), null);
        this.ButtonEx_Earn.TextureActive = (Texture2D)ResourceCache.Load("earn_shroo_ov", earnActiveCallback);
        ResourceCallback earnNormalCallback = new ResourceCallback(new LoadCallback(this.OnEarnNormalTextureLoaded), null);
        this.ButtonEx_Earn.TextureNormal = (Texture2D)ResourceCache.Load("earn_shroo_on", earnNormalCallback);
        this.ButtonEx_Earn.Rotation = 0f;
        this.AddElement(this.ButtonEx_Earn);
        this.Label = new IxtaFen.Label(this);
        this.Label.ElementName = "Label";
        // The caption starts at y 56.23, just past the button's bottom at 55.12, and ends at
        // 61.83, inside the frame that ends at 63.10.
        this.Label.Rect = new Rect(4.555412f, 56.23098f, 47.00006f, 5.6f);
        this.Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.Label.Text = "Купить Грибов";
        this.Label.Color = new Color(1f, 1f, 1f, 1f);
        this.Label.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback labelFontCallback = new ResourceCallback(new LoadCallback(this.OnLabelFontLoaded), null);
        // Each caption loads "font_5" with its own callback and casts the result to Font, so a
        // result of another type throws InvalidCastException.
        this.Label.Font = (Font)ResourceCache.Load("font_5", labelFontCallback);
        this.Label.TextColor = new Color(1f, 1f, 1f, 1f);
        this.Label.Alignment = TextAnchor.MiddleCenter;
        // The four captions differ only in rect, Text, LocaleID and load callback. Any other
        // styling change has to be repeated on all four.
        this.Label.LocaleID = ClientTextId.BTN_ADD_SHROOMS;
        this.Label.Rotation = 0f;
        this.Label.Style = StyleSkinManager.GetStyle("label", this.Label.Style);
        this.Label.HandleClick = false;
        this.AddElement(this.Label);
        this.AddGoldLabel = new IxtaFen.Label(this);
        this.AddGoldLabel.ElementName = "Label_1";
        // Slightly taller (6.2) and wider (48.8) than the first caption. Its start at x 47.56
        // falls before the first caption's right end at 51.56 (4.56 + 47.0).
        this.AddGoldLabel.Rect = new Rect(47.55671f, 56.23098f, 48.80013f, 6.200029f);
        this.AddGoldLabel.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.AddGoldLabel.Text = "Купить Золота";
        this.AddGoldLabel.Color = new Color(1f, 1f, 1f, 1f);
        this.AddGoldLabel.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback addGoldFontCallback = new ResourceCallback(new LoadCallback(this.OnAddGoldLabelFontLoaded), null);
        this.AddGoldLabel.Font = (Font)ResourceCache.Load("font_5", addGoldFontCallback);
        this.AddGoldLabel.TextColor = new Color(1f, 1f, 1f, 1f);
        this.AddGoldLabel.Alignment = TextAnchor.MiddleCenter;
        this.AddGoldLabel.LocaleID = ClientTextId.BTN_ADD_GOLD;
        this.AddGoldLabel.Rotation = 0f;
        this.AddGoldLabel.Style = StyleSkinManager.GetStyle("label", this.AddGoldLabel.Style);
        this.AddGoldLabel.HandleClick = false;
        this.AddElement(this.AddGoldLabel);
        this.EditHeroLabel = new IxtaFen.Label(this);
        this.EditHeroLabel.ElementName = "Label_2";
        // The bottom captions start at y 92.57, below the bottom buttons ending near 91.44, and
        // end at 98.17, inside frames ending at 99.10 and 99.36.
        this.EditHeroLabel.Rect = new Rect(4.464867f, 92.56901f, 47.30006f, 5.6f);
        this.EditHeroLabel.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.EditHeroLabel.Text = "Изменить Героя";
        this.EditHeroLabel.Color = new Color(1f, 1f, 1f, 1f);
        this.EditHeroLabel.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback editHeroFontCallback = new ResourceCallback(new LoadCallback(this.OnEditHeroLabelFontLoaded), null);
        this.EditHeroLabel.Font = (Font)ResourceCache.Load("font_5", editHeroFontCallback);
        this.EditHeroLabel.TextColor = new Color(1f, 1f, 1f, 1f);
        this.EditHeroLabel.Alignment = TextAnchor.MiddleCenter;
        this.EditHeroLabel.LocaleID = ClientTextId.BTN_EDIT_HERO;
        this.EditHeroLabel.Rotation = 0f;
        this.EditHeroLabel.Style = StyleSkinManager.GetStyle("label", this.EditHeroLabel.Style);
        this.EditHeroLabel.HandleClick = false;
        this.AddElement(this.EditHeroLabel);
        this.EarnShroomsLabel = new IxtaFen.Label(this);
        this.EarnShroomsLabel.ElementName = "Label_3";
        // x 47.56 plus width 50.0 reaches 97.56, the widest of the four captions.
        this.EarnShroomsLabel.Rect = new Rect(47.55671f, 92.56901f, 50.0001f, 5.6f);
        this.EarnShroomsLabel.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.EarnShroomsLabel.Text = "Заработать грибы";
        this.EarnShroomsLabel.Color = new Color(1f, 1f, 1f, 1f);
        this.EarnShroomsLabel.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        ResourceCallback earnShroomsFontCallback = new ResourceCallback(new LoadCallback(this.OnEarnShroomsLabelFontLoaded), null);
        this.EarnShroomsLabel.Font = (Font)ResourceCache.Load("font_5", earnShroomsFontCallback);
        this.EarnShroomsLabel.TextColor = new Color(1f, 1f, 1f, 1f);
        this.EarnShroomsLabel.Alignment = TextAnchor.MiddleCenter;
        this.EarnShroomsLabel.LocaleID = ClientTextId.BTN_EARN_SHROOMS;
        this.EarnShroomsLabel.Rotation = 0f;
        this.EarnShroomsLabel.Style = StyleSkinManager.GetStyle("label", this.EarnShroomsLabel.Style);
        this.EarnShroomsLabel.HandleClick = false;
        this.AddElement(this.EarnShroomsLabel);
    }

    /// <summary>
    /// These are public so code outside the class can set HtmlText and reach each button, frame and
    /// caption after construction.
    /// </summary>
    public HTMLContent HTMLContent;

    public ButtonTextureEx ButtonEx_AddShrooms;

    public IxtaFen.Box Box;

    public IxtaFen.Box TopRightFrame;

    public IxtaFen.Box BottomLeftFrame;

    public IxtaFen.Box BottomRightFrame;

    public ButtonTextureEx ButtonEx_AddGold;

    public ButtonTextureEx ButtonEx_EditHero;

    public ButtonTextureEx ButtonEx_Earn;

    public IxtaFen.Label Label;

    public IxtaFen.Label AddGoldLabel;

    public IxtaFen.Label EditHeroLabel;

    public IxtaFen.Label EarnShroomsLabel;
}
