/*
 * Builds a 370 by 355 canvas with an HTML block at the top and two red colored buttons stacked
 * under it. Init, called by the constructor, sets up each element and passes it to AddElement.
 * Unlike the other dealer canvases, it loads no resources and needs no load callbacks. The public
 * fields let other code set the HTML text and reach both buttons.
 */
using System.Runtime.CompilerServices;
using IxtaFen;
using UnityEngine;

public class ShroomsDealerEarnCanvas : IxtaFen.Canvas
{
    public ShroomsDealerEarnCanvas()
    {
        this.Init();
    }

    public void Init()
    {
        this.Rect = new Rect(0f, 0f, 370f, 355f);
        this.CanvasName = "ShroomsDealerEarn";
        this.HTMLContent = new HTMLContent(this);
        this.HTMLContent.ElementName = "HTMLContent";
        // x -1.06 with width 101.9 makes the block overhang both sides. It covers y 0.91 to 50.41,
        // above the first button at 57.92.
        this.HTMLContent.Rect = new Rect(-1.062162f, 0.9098585f, 101.9001f, 49.50009f);
        this.HTMLContent.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.HTMLContent.Text = "HTMLContent";
        this.HTMLContent.Color = new Color(1f, 1f, 1f, 1f);
        this.HTMLContent.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.HTMLContent.HtmlText = string.Empty;
        this.HTMLContent.Rotation = 0f;
        this.HTMLContent.HandleClick = true;
        this.AddElement(this.HTMLContent);
        this.ButtonColored = new ButtonColored(this);
        this.ButtonColored.ElementName = "ButtonColored";
        this.ButtonColored.Rect = new Rect(17.16216f, 57.91763f, 70f, 14f);
        this.ButtonColored.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.ButtonColored.Text = "ButtonColored";
        this.ButtonColored.Color = new Color(1f, 0f, 0f, 1f);
        this.ButtonColored.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.ButtonColored.HandleClick = false;
        this.ButtonColored.LabelStyle = StyleSkinManager.GetStyle("label", this.ButtonColored.LabelStyle);
        this.ButtonColored.AudioClipName = "ui_click";
        this.ButtonColored.EColor = PlayerAttribute.red;
        // Both buttons use borders of 30 left and right and 22 top and bottom. Change them in both
        // places if the buttons should keep looking alike.
        this.ButtonColored.BorderLeft = 30;
        this.ButtonColored.BorderRight = 30;
        this.ButtonColored.BorderTop = 22;
        this.ButtonColored.BorderBottom = 22;
        this.ButtonColored.TextColor = new Color(1f, 1f, 1f, 1f);
        this.ButtonColored.Alignment = TextAnchor.MiddleCenter;
        this.ButtonColored.Rotation = 0f;
        this.AddElement(this.ButtonColored);
        // Same settings as ButtonColored, moved down: the first button ends at 57.92 + 14 = 71.92,
        // leaving a gap of about 3.86 before y 75.78. Its ElementName is "ButtonColored_1", not
        // the field name, so any lookup by name has to use that string.
        this.SecondaryButton = new ButtonColored(this);
        this.SecondaryButton.ElementName = "ButtonColored_1";
        this.SecondaryButton.Rect = new Rect(17.16216f, 75.77747f, 70f, 14f);
        this.SecondaryButton.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        this.SecondaryButton.Text = "ButtonColored";
        this.SecondaryButton.Color = new Color(1f, 0f, 0f, 1f);
        this.SecondaryButton.ParentRect = new Rect(532f, 244.5f, 370f, 355f);
        this.SecondaryButton.HandleClick = false;
        this.SecondaryButton.LabelStyle = StyleSkinManager.GetStyle("label", this.SecondaryButton.LabelStyle);
        this.SecondaryButton.AudioClipName = "ui_click";
        this.SecondaryButton.EColor = PlayerAttribute.red;
        this.SecondaryButton.BorderLeft = 30;
        this.SecondaryButton.BorderRight = 30;
        this.SecondaryButton.BorderTop = 22;
        this.SecondaryButton.BorderBottom = 22;
        this.SecondaryButton.TextColor = new Color(1f, 1f, 1f, 1f);
        this.SecondaryButton.Alignment = TextAnchor.MiddleCenter;
        this.SecondaryButton.Rotation = 0f;
        this.AddElement(this.SecondaryButton);
    }

    public HTMLContent HTMLContent;

    public ButtonColored ButtonColored;

    public ButtonColored SecondaryButton;
}
