/*
 * Builds a 270 by 320 canvas that stacks, from top to bottom, a guard icon, an intro label, a
 * slider, a second label and an empty HTML cost area, all created when the constructor calls Init.
 * Each texture and font load is cast and assigned right away, and each also registers its own
 * callback from this partial class with a null argument. The labels and the HTML area handle
 * clicks, while the icon and the slider do not.
 */
using System;
using UnityEngine;
using IxtaFen;

public partial class GuardWelcomeCanvas : IxtaFen.Canvas
{
    public DrawTextureGraphics DrawTexture;
    public Label Label;
    public HorizontalSliderFixed HorizontalSliderFixed;
    public Label GuardForLabel;
    public HTMLContent HTMLContent_Guard_cost;

    public GuardWelcomeCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 270f, 320f);
        // Lookups by canvas name need this exact spelling, which differs from the class name.
        this.CanvasName = "GuardWellcome";

        this.DrawTexture = new DrawTextureGraphics(this);
        this.DrawTexture.ElementName = "DrawTexture";
        // As percentages of 270 by 320, the icon is 81 by 102.4 units, placed 97.2 across and 6.4
        // down.
        this.DrawTexture.Rect = new Rect(36f, 2f, 30f, 32f);
        this.DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.DrawTexture.Text = "DrawTexture";
        this.DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        this.DrawTexture.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        this.DrawTexture.Texture = (Texture2D)ResourceCache.Load("ib_guard", new ResourceCallback(new LoadCallback(this.OnGuardTextureLoaded), null));
        this.DrawTexture.Rotation = 0f;
        this.DrawTexture.HandleClick = false;
        this.AddElement(this.DrawTexture);

        this.Label = new IxtaFen.Label(this);
        this.Label.ElementName = "Label";
        // The vertical stack runs as follows, in percent of the height: label 36 to 52, slider 54
        // to 66, second label 68 to 76, and HTML area about 78.4 to 97.9, with gaps of about 2
        // between elements.
        this.Label.Rect = new Rect(2f, 36f, 96f, 16f);
        this.Label.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.Label.Text = System.String.Empty;
        this.Label.Color = new Color(1f, 1f, 1f, 1f);
        this.Label.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        this.Label.Font = (Font)ResourceCache.Load("font_6", new ResourceCallback(new LoadCallback(this.OnLabelFontLoaded), null));
        this.Label.TextColor = new Color(1f, 1f, 1f, 1f);
        this.Label.Alignment = TextAnchor.MiddleCenter;
        this.Label.LocaleID = ClientTextId.DLG_GUARD_BEFORE_GUARDING;
        this.Label.Rotation = 0f;
        this.Label.Style = StyleSkinManager.GetStyle("label", this.Label.Style);
        this.Label.HandleClick = true;
        this.AddElement(this.Label);

        this.HorizontalSliderFixed = new HorizontalSliderFixed(this);
        this.HorizontalSliderFixed.ElementName = "HorizontalSliderFixed";
        this.HorizontalSliderFixed.Rect = new Rect(2f, 54f, 96f, 12f);
        this.HorizontalSliderFixed.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HorizontalSliderFixed.Text = "HorizontalSliderFixed";
        this.HorizontalSliderFixed.Color = new Color(1f, 1f, 1f, 1f);
        this.HorizontalSliderFixed.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        this.HorizontalSliderFixed.Texture = (Texture2D)ResourceCache.Load("scroll_guard_2", new ResourceCallback(new LoadCallback(this.OnSliderTextureLoaded), null));
        this.HorizontalSliderFixed.StylePopup = StyleSkinManager.GetStyle("BoxInfBaloon", this.HorizontalSliderFixed.StylePopup);
        this.HorizontalSliderFixed.TextureThumb = (Texture2D)ResourceCache.Load("scroll_guard_1", new ResourceCallback(new LoadCallback(this.OnSliderThumbLoaded), null));
        this.HorizontalSliderFixed.Value = 0;
        // The slider value starts at 0, its lower end, with 8 as the maximum.
        this.HorizontalSliderFixed.MaxValue = 8;
        this.HorizontalSliderFixed.ScaleMode = ScaleMode.StretchToFill;
        this.HorizontalSliderFixed.BorderTop = 0;
        this.HorizontalSliderFixed.BorderBottom = 0;
        this.HorizontalSliderFixed.BorderLeft = 10;
        this.HorizontalSliderFixed.BorderRight = 10;
        this.HorizontalSliderFixed.Rotation = 0f;
        this.HorizontalSliderFixed.HandleClick = false;
        this.AddElement(this.HorizontalSliderFixed);

        this.GuardForLabel = new IxtaFen.Label(this);
        // The element name is Label_1 even though the field is GuardForLabel, so lookups by name
        // must use Label_1.
        this.GuardForLabel.ElementName = "Label_1";
        this.GuardForLabel.Rect = new Rect(2.000009f, 67.99999f, 96f, 8f);
        this.GuardForLabel.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.GuardForLabel.Text = System.String.Empty;
        this.GuardForLabel.Color = new Color(1f, 1f, 1f, 1f);
        this.GuardForLabel.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        // Both labels load the same font_6 resource but register different callbacks,
        // OnLabelFontLoaded and OnGuardForFontLoaded.
        this.GuardForLabel.Font = (Font)ResourceCache.Load("font_6", new ResourceCallback(new LoadCallback(this.OnGuardForFontLoaded), null));
        this.GuardForLabel.TextColor = new Color(1f, 1f, 1f, 1f);
        this.GuardForLabel.Alignment = TextAnchor.MiddleCenter;
        this.GuardForLabel.LocaleID = ClientTextId.LBL_GUARD_FOR;
        this.GuardForLabel.Rotation = 0f;
        this.GuardForLabel.Style = StyleSkinManager.GetStyle("label", this.GuardForLabel.Style);
        this.GuardForLabel.HandleClick = true;
        this.AddElement(this.GuardForLabel);


        this.HTMLContent_Guard_cost = new HTMLContent(this);
        this.HTMLContent_Guard_cost.ElementName = "HTMLContent_Guard_cost";
        // Its height of 19.5 percent of 320 is 62.4 units, much taller than the 25.6 units of the
        // label above. Its width of 96.20011 runs slightly past the 96 used by the other rows.
        this.HTMLContent_Guard_cost.Rect = new Rect(2.037037f, 78.4375f, 96.20011f, 19.5f);
        this.HTMLContent_Guard_cost.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HTMLContent_Guard_cost.Text = System.String.Empty;
        this.HTMLContent_Guard_cost.Color = new Color(1f, 1f, 1f, 1f);
        this.HTMLContent_Guard_cost.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        this.HTMLContent_Guard_cost.HtmlText = System.String.Empty;
        this.HTMLContent_Guard_cost.Rotation = 0f;
        this.HTMLContent_Guard_cost.HandleClick = true;
        this.AddElement(this.HTMLContent_Guard_cost);
    }
}
