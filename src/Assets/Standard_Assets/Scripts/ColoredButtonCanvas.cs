/*
 * Builds a dialog canvas holding one red button. The constructor calls Init, so the button exists
 * before the GetButton override hands it to the base dialog. Init sets the button's layout, text,
 * colours, borders and style, chooses how its font is loaded, and only then adds it to the canvas.
 */
using UnityEngine;
using IxtaFen;

public partial class ColoredButtonCanvas : ErrorDialog
{
    public  ButtonColored Button;

    public ColoredButtonCanvas()
    {
        this.Init();
    }


    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Returns the field Init filled during construction, so callers get the configured button
    /// rather than null.
    /// </summary>
    public override ElementBase GetButton()
    {
        return this.Button;
    }

    public void Init()
    {
        this.Button = new ButtonColored(this);
        this.Button.ElementName = "Button";
        {
            this.Button.Rect = new Rect(40f, 72.91666f, 19.4f, 9.5f);
            this.Button.LayoutMode = ElementBase.ElementLayoutMode.Relative;
            this.Button.Text = "Button";
            this.Button.Color = new Color(1f, 0f, 0f, 1f);
            this.Button.ParentRect = new Rect(269f, 63.5f, 800f, 480f);
            this.Button.HandleClick = false;
            this.Button.LabelStyle = StyleSkinManager.GetStyle("label", this.Button.LabelStyle);
            this.Button.EColor = PlayerAttribute.red;
            this.Button.BorderLeft = 50;
            this.Button.BorderRight = 50;
            this.Button.BorderTop = 22;
            this.Button.BorderBottom = 22;
            {
                // With the start-game skin, the font is loaded synchronously and assigned at once.
                // Otherwise a load starts with OnButtonFontLoaded as the callback and the button
                // passed as its argument, and no font is assigned here.
                if (!StyleSkinManager.bUseStartGameSkin)
                {
                    ResourceCache.Load("font_6", new ResourceCallback(new LoadCallback(this.OnButtonFontLoaded), this.Button));
                }
                else
                {
                    this.Button.Font = (Font)ResourceCache.Load("font_6");
                }
                this.Button.TextColor = new Color(1f, 1f, 1f, 1f);
                this.Button.Alignment = TextAnchor.MiddleCenter;
                this.AddElement(this.Button);
            }
        }
    }
}
