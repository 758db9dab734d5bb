/*
 * Lays out a 679×283 guild-versus-guild panel in two mirrored columns. Each guild has an art icon,
 * a name plate, a fort line and a table, with a versus label and a round line between the columns.
 * Along the bottom runs a row of prev button, slider, next button and attack button. The
 * constructor calls Init, which creates each element and gives it a Relative rect in percent of
 * the canvas. Init also starts texture loads through ResourceCache with a callback per element and
 * adds everything with AddElement in order. All three HTML elements start with empty HtmlText.
 */
using IxtaFen;
using UnityEngine;

public partial class GuildWarBattleCanvas : IxtaFen.Canvas
{
    public DrawTexture DrawTexture_Guild1_art;
    public DrawTexture DrawTexture_Guild2_art;
    public DrawTexture DrawTexture_Guild1_name;
    public DrawTexture DrawTexture_Guild2_name;
    public Label Label_Guild_vs_guild;
    public HTMLContent HTMLContent_Guild1_fort;
    public HTMLContent HTMLContent_Guild2_fort;
    public HTMLContent HTMLContent_round;
    public HorizontalSliderFixed HorizontalSliderFixed;
    public HTMLContentTable HTMLContentTable_Guild1;
    public HTMLContentTable HTMLContentTable_Guild_N;
    public ButtonColored ButtonColored_Attack;
    public Button Button_next;
    public Button Button_prev;

    public GuildWarBattleCanvas()
    {
        Init();
    }

    public void Init()
    {
        // Each Relative rect below is a percentage of this 679×283 size; the ParentRect on each
        // element repeats the same width and height.
        Rect = new Rect(0f, 0f, 679f, 283f);

        CanvasName = "GuildWarBattle";

        DrawTexture_Guild1_art = new DrawTexture(this);
        DrawTexture_Guild1_art.ElementName = "DrawTexture_Guild1_art";
        // 6.185567% of 679 and 14.84099% of 283 both come to 42, so the icon is a 42×42 square in
        // the top-left corner.
        DrawTexture_Guild1_art.Rect = new Rect(0f, 0f, 6.185567f, 14.84099f);
        DrawTexture_Guild1_art.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture_Guild1_art.Text = "DrawTexture";
        DrawTexture_Guild1_art.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture_Guild1_art.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        // Both art icons start with the same guild_ic_a05 texture; the cast to Texture2D throws if
        // the cache returns another type, and each icon has its own load callback.
        DrawTexture_Guild1_art.Texture = (Texture2D)ResourceCache.Load("guild_ic_a05", new ResourceCallback(new LoadCallback(OnGuild1ArtLoaded), null));
        // ScaleToFit keeps the texture's aspect ratio inside the 42×42 box.
        DrawTexture_Guild1_art.ScaleMode = ScaleMode.ScaleToFit;
        DrawTexture_Guild1_art.Rotation = 0f;
        DrawTexture_Guild1_art.HandleClick = false;
        AddElement(DrawTexture_Guild1_art);

        DrawTexture_Guild2_art = new DrawTexture(this);
        DrawTexture_Guild2_art.ElementName = "DrawTexture_Guild2_art";
        // 93.84 + 6.185567 ≈ 100.03, so the second icon sits flush against the right edge,
        // mirroring the first.
        DrawTexture_Guild2_art.Rect = new Rect(93.84f, 0f, 6.185567f, 14.84099f);
        DrawTexture_Guild2_art.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture_Guild2_art.Text = "DrawTexture";
        DrawTexture_Guild2_art.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture_Guild2_art.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        DrawTexture_Guild2_art.Texture = (Texture2D)ResourceCache.Load("guild_ic_a05", new ResourceCallback(new LoadCallback(OnGuild2ArtLoaded), null));
        DrawTexture_Guild2_art.ScaleMode = ScaleMode.ScaleToFit;
        DrawTexture_Guild2_art.Rotation = 0f;
        DrawTexture_Guild2_art.HandleClick = false;
        AddElement(DrawTexture_Guild2_art);

        DrawTexture_Guild1_name = new DrawTexture(this);
        DrawTexture_Guild1_name.ElementName = "DrawTexture_Guild1_name";
        // Starts at 7.3%, just past the 6.19% icon; 34.16789% of 679 ≈ 232 and 13.42756% of 283 ≈
        // 38 pixels.
        DrawTexture_Guild1_name.Rect = new Rect(7.3f, 0f, 34.16789f, 13.42756f);
        DrawTexture_Guild1_name.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture_Guild1_name.Text = "DrawTexture";
        DrawTexture_Guild1_name.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture_Guild1_name.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        DrawTexture_Guild1_name.Texture = (Texture2D)ResourceCache.Load("hero_name", new ResourceCallback(new LoadCallback(OnGuild1NameLoaded), null));
        DrawTexture_Guild1_name.ScaleMode = ScaleMode.ScaleToFit;
        DrawTexture_Guild1_name.Rotation = 0f;
        DrawTexture_Guild1_name.HandleClick = false;
        AddElement(DrawTexture_Guild1_name);

        DrawTexture_Guild2_name = new DrawTexture(this);
        DrawTexture_Guild2_name.ElementName = "DrawTexture_Guild2_name";
        // Mirrors the first plate: 58.63 + 34.16789 ≈ 92.8, ending just left of the second icon at
        // 93.84.
        DrawTexture_Guild2_name.Rect = new Rect(58.63f, 0f, 34.16789f, 13.42756f);
        DrawTexture_Guild2_name.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture_Guild2_name.Text = "DrawTexture";
        DrawTexture_Guild2_name.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture_Guild2_name.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        DrawTexture_Guild2_name.Texture = (Texture2D)ResourceCache.Load("hero_name", new ResourceCallback(new LoadCallback(OnGuild2NameLoaded), null));
        DrawTexture_Guild2_name.ScaleMode = ScaleMode.ScaleToFit;
        DrawTexture_Guild2_name.Rotation = 0f;
        DrawTexture_Guild2_name.HandleClick = false;
        AddElement(DrawTexture_Guild2_name);

        Label_Guild_vs_guild = new Label(this);
        Label_Guild_vs_guild.ElementName = "Label_Guild_vs_guild";
        // Fills the gap between the two plates, from about 42.18% to 58.13% across, with its text
        // centred.
        Label_Guild_vs_guild.Rect = new Rect(42.17996f, 1.537105f, 15.95f, 11.3f);
        Label_Guild_vs_guild.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        Label_Guild_vs_guild.Text = "Label";
        Label_Guild_vs_guild.Color = new Color(1f, 1f, 1f, 1f);
        Label_Guild_vs_guild.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        Label_Guild_vs_guild.TextColor = new Color(1f, 1f, 1f, 1f);
        Label_Guild_vs_guild.Alignment = TextAnchor.MiddleCenter;
        Label_Guild_vs_guild.Rotation = 0f;
        Label_Guild_vs_guild.Style = StyleSkinManager.GetStyle("label", Label_Guild_vs_guild.Style);
        // The label, the three HTML contents and both tables set HandleClick to true, while the
        // textures, the slider and the buttons set it to false.
        Label_Guild_vs_guild.HandleClick = true;
        AddElement(Label_Guild_vs_guild);

        HTMLContent_Guild1_fort = new HTMLContent(this);
        HTMLContent_Guild1_fort.ElementName = "HTMLContent_Guild1_fort";
        // Same left edge and width as the first name plate, on a 5% row starting at 15.12%, just
        // under the plate's 13.43% height.
        HTMLContent_Guild1_fort.Rect = new Rect(7.3f, 15.12f, 34f, 5f);
        HTMLContent_Guild1_fort.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HTMLContent_Guild1_fort.Text = "HTMLContent";
        HTMLContent_Guild1_fort.Color = new Color(1f, 1f, 1f, 1f);
        HTMLContent_Guild1_fort.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        // Empty at construction, as are the second fort line and the round line.
        HTMLContent_Guild1_fort.HtmlText = "";
        HTMLContent_Guild1_fort.Rotation = 0f;
        HTMLContent_Guild1_fort.HandleClick = true;
        AddElement(HTMLContent_Guild1_fort);

        HTMLContent_Guild2_fort = new HTMLContent(this);
        HTMLContent_Guild2_fort.ElementName = "HTMLContent_Guild2_fort";
        HTMLContent_Guild2_fort.Rect = new Rect(58.7f, 15.12f, 34f, 5f);
        HTMLContent_Guild2_fort.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HTMLContent_Guild2_fort.Text = "HTMLContent";
        HTMLContent_Guild2_fort.Color = new Color(1f, 1f, 1f, 1f);
        HTMLContent_Guild2_fort.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        HTMLContent_Guild2_fort.HtmlText = "";
        HTMLContent_Guild2_fort.Rotation = 0f;
        HTMLContent_Guild2_fort.HandleClick = true;
        AddElement(HTMLContent_Guild2_fort);

        HTMLContent_round = new HTMLContent(this);
        HTMLContent_round.ElementName = "HTMLContent_round";
        // Centred row under the versus label, from 42.4% to 57.4% of the width.
        HTMLContent_round.Rect = new Rect(42.4f, 15.12f, 15f, 5f);
        HTMLContent_round.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HTMLContent_round.Text = "HTMLContent";
        HTMLContent_round.Color = new Color(1f, 1f, 1f, 1f);
        HTMLContent_round.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        HTMLContent_round.HtmlText = "";
        HTMLContent_round.Rotation = 0f;
        HTMLContent_round.HandleClick = true;
        AddElement(HTMLContent_round);

        HorizontalSliderFixed = new HorizontalSliderFixed(this);
        HorizontalSliderFixed.ElementName = "HorizontalSliderFixed";
        // Spans 8.54% to 68.54% of the bottom row, between the prev button (ending near 6.6%) and
        // the next button (starting at 70.77%); 12.72085% of 283 is 36 pixels.
        HorizontalSliderFixed.Rect = new Rect(8.54f, 83.09f, 60f, 12.72085f);
        HorizontalSliderFixed.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HorizontalSliderFixed.Text = "HorizontalSliderFixed";
        HorizontalSliderFixed.Color = new Color(1f, 1f, 1f, 1f);
        HorizontalSliderFixed.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        // The track uses scroll_guard_2 and the thumb uses scroll_guard_1, each with its own load
        // callback.
        HorizontalSliderFixed.Texture = (Texture2D)ResourceCache.Load("scroll_guard_2", new ResourceCallback(new LoadCallback(OnSliderTextureLoaded), null));
        // The popup style is looked up by the name NewStyle, with the current style passed as the
        // second argument.
        HorizontalSliderFixed.StylePopup = StyleSkinManager.GetStyle("NewStyle", HorizontalSliderFixed.StylePopup);
        HorizontalSliderFixed.TextureThumb = (Texture2D)ResourceCache.Load("scroll_guard_1", new ResourceCallback(new LoadCallback(OnSliderThumbLoaded), null));
        HorizontalSliderFixed.Value = 0;
        HorizontalSliderFixed.MaxValue = 2;
        HorizontalSliderFixed.ScaleMode = ScaleMode.ScaleToFit;
        HorizontalSliderFixed.BorderTop = 0;
        HorizontalSliderFixed.BorderBottom = 0;
        HorizontalSliderFixed.BorderLeft = 0;
        HorizontalSliderFixed.BorderRight = 0;
        HorizontalSliderFixed.Rotation = 0f;
        HorizontalSliderFixed.HandleClick = false;
        AddElement(HorizontalSliderFixed);

        HTMLContentTable_Guild1 = new HTMLContentTable(this);
        HTMLContentTable_Guild1.ElementName = "HTMLContentTable_Guild1";
        // The two tables take the middle band from 22.56% to 78.56% of the height, leaving the
        // bottom for the slider row.
        HTMLContentTable_Guild1.Rect = new Rect(0.67f, 22.56f, 41f, 56f);
        HTMLContentTable_Guild1.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HTMLContentTable_Guild1.Text = "HTMLContentTable";
        HTMLContentTable_Guild1.Color = new Color(1f, 1f, 1f, 1f);
        HTMLContentTable_Guild1.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        HTMLContentTable_Guild1.Rotation = 0f;
        HTMLContentTable_Guild1.HandleClick = true;
        AddElement(HTMLContentTable_Guild1);

        HTMLContentTable_Guild_N = new HTMLContentTable(this);
        HTMLContentTable_Guild_N.ElementName = "HTMLContentTable_Guild_N";
        // Starts at 58.69661% and ends near 99.7%, mirroring the first table at 0.67%.
        HTMLContentTable_Guild_N.Rect = new Rect(58.69661f, 22.56f, 41f, 56f);
        HTMLContentTable_Guild_N.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        HTMLContentTable_Guild_N.Text = "HTMLContentTable";
        HTMLContentTable_Guild_N.Color = new Color(1f, 1f, 1f, 1f);
        HTMLContentTable_Guild_N.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        HTMLContentTable_Guild_N.Rotation = 0f;
        HTMLContentTable_Guild_N.HandleClick = true;
        AddElement(HTMLContentTable_Guild_N);

        ButtonColored_Attack = new ButtonColored(this);
        ButtonColored_Attack.ElementName = "ButtonColored_Attack";
        // Sits in the bottom-right corner, from 79.46% to about 99.46% across and from 78.92% to
        // 98.92% down; 20% of each side is about 136×57 pixels.
        ButtonColored_Attack.Rect = new Rect(79.46244f, 78.92226f, 20f, 20f);
        ButtonColored_Attack.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        ButtonColored_Attack.Text = "ButtonColored";
        // The only element with a non-white Color; EColor is also set to red.
        ButtonColored_Attack.Color = new Color(1f, 0f, 0f, 1f);
        ButtonColored_Attack.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        ButtonColored_Attack.HandleClick = false;
        // Uses the generic label style; ui_click is set as AudioClipName here and on both arrow
        // buttons.
        ButtonColored_Attack.LabelStyle = StyleSkinManager.GetStyle("label", ButtonColored_Attack.LabelStyle);
        ButtonColored_Attack.AudioClipName = "ui_click";
        ButtonColored_Attack.EColor = PlayerAttribute.red;
        ButtonColored_Attack.BorderLeft = 30;
        ButtonColored_Attack.BorderRight = 30;
        ButtonColored_Attack.BorderTop = 22;
        ButtonColored_Attack.BorderBottom = 22;
        ButtonColored_Attack.TextColor = new Color(1f, 1f, 1f, 1f);
        ButtonColored_Attack.Alignment = TextAnchor.MiddleCenter;
        ButtonColored_Attack.Rotation = 0f;
        AddElement(ButtonColored_Attack);

        Button_next = new Button(this);
        Button_next.ElementName = "Button_next";
        // 6.332842% of 679 ≈ 43 and 15.5477% of 283 ≈ 44 pixels, the same size as Button_prev.
        Button_next.Rect = new Rect(70.77319f, 81.39575f, 6.332842f, 15.5477f);
        Button_next.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        // Text is empty; the look comes from the ButtonInfNext style set below.
        Button_next.Text = "";
        Button_next.Color = new Color(1f, 1f, 1f, 1f);
        Button_next.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        Button_next.HandleClick = false;
        Button_next.AudioClipName = "ui_click";
        Button_next.Rotation = 0f;
        Button_next.Style = StyleSkinManager.GetStyle("ButtonInfNext", Button_next.Style);
        AddElement(Button_next);

        Button_prev = new Button(this);
        Button_prev.ElementName = "Button_prev";
        // Starts at 0.29% across and 81.75% down, slightly lower than Button_next at 81.40%.
        Button_prev.Rect = new Rect(0.29f, 81.74911f, 6.332842f, 15.5477f);
        Button_prev.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        Button_prev.Text = "";
        Button_prev.Color = new Color(1f, 1f, 1f, 1f);
        Button_prev.ParentRect = new Rect(493.5f, 334.5f, 679f, 283f);
        Button_prev.HandleClick = false;
        Button_prev.AudioClipName = "ui_click";
        Button_prev.Rotation = 0f;
        // Takes its look from the style named ButtonInfPrew.
        Button_prev.Style = StyleSkinManager.GetStyle("ButtonInfPrew", Button_prev.Style);
        AddElement(Button_prev);
    }

}
