/*
 * Builds a 270×320 guard-work panel with a large picture, a clock icon and a red progress bar
 * whose text starts as 00:00. The constructor calls Init, which creates the three elements and
 * places each with a Relative rect given in percent of the canvas. Init also starts each texture
 * load through ResourceCache with its own callback and adds the elements in that order.
 */
using IxtaFen;
using UnityEngine;

public partial class GuardWorkCanvas : IxtaFen.Canvas
{
    public DrawTextureGraphics DrawTexture;
    public DrawTextureGraphics ClockIcon;
    public ProgressBarColored ProgressBarGuard;

    public GuardWorkCanvas()
    {
        Init();
    }

    public void Init()
    {
        Rect = new Rect(0f, 0f, 270f, 320f);

        CanvasName = "GuardWork";

        DrawTexture = new DrawTextureGraphics(this);
        DrawTexture.ElementName = "DrawTexture";
        // As percentages of 270×320, this is about 40,72 with a size of roughly 187×221 pixels.
        DrawTexture.Rect = new Rect(14.81481f, 22.5f, 69.35181f, 69f);
        DrawTexture.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        DrawTexture.Text = "DrawTexture";
        DrawTexture.Color = new Color(1f, 1f, 1f, 1f);
        DrawTexture.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        // The cache result is cast straight to Texture2D, so a result of another type throws;
        // OnDrawTextureLoaded is passed as the load callback.
        DrawTexture.Texture = (Texture2D)ResourceCache.Load("ib_guard", new ResourceCallback(new LoadCallback(OnDrawTextureLoaded), null));
        DrawTexture.Rotation = 0f;
        DrawTexture.HandleClick = false;
        AddElement(DrawTexture);

        ClockIcon = new DrawTextureGraphics(this);
        ClockIcon.ElementName = "DrawTexture_1";
        ClockIcon.Rect = new Rect(2.407408f, 10.3125f, 9.500006f, 7.5f);
        ClockIcon.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        ClockIcon.Text = "DrawTexture";
        ClockIcon.Color = new Color(1f, 1f, 1f, 1f);
        ClockIcon.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        ClockIcon.Texture = (Texture2D)ResourceCache.Load("clock", new ResourceCallback(new LoadCallback(OnClockIconLoaded), null));
        ClockIcon.Rotation = 0f;
        ClockIcon.HandleClick = false;
        AddElement(ClockIcon);

        ProgressBarGuard = new ProgressBarColored(this);
        ProgressBarGuard.ElementName = "ProgressBarGuard";
        // Shares the clock icon's top of 10.3125% and starts at 15.37%, just right of the icon,
        // which ends near 11.9%.
        ProgressBarGuard.Rect = new Rect(15.37037f, 10.3125f, 81.50003f, 8f);
        ProgressBarGuard.LayoutMode = ElementBase.ElementLayoutMode.Relative;
        ProgressBarGuard.Text = "00:00";
        ProgressBarGuard.Color = new Color(1f, 1f, 1f, 1f);
        ProgressBarGuard.ParentRect = new Rect(690f, 279.5f, 270f, 320f);
        // Value and MaxValue give an initial fill of about 58%; both WriteValue flags are turned
        // off.
        ProgressBarGuard.Value = 58.10023f;
        ProgressBarGuard.MaxValue = 100f;
        ProgressBarGuard.WriteValueInPercent = false;
        ProgressBarGuard.Padding = 0f;
        ProgressBarGuard.BorderLeft = 5;
        ProgressBarGuard.BorderRight = 5;
        ProgressBarGuard.BorderTop = 5;
        ProgressBarGuard.BorderBottom = 5;
        ProgressBarGuard.LabelStyle = StyleSkinManager.GetStyle("LabelHeroPet", ProgressBarGuard.LabelStyle);
        ProgressBarGuard.PaddingStyle = ElementBase.EPaddingStyle.Both;
        ProgressBarGuard.WriteValue = false;
        ProgressBarGuard.EColor = PlayerAttribute.red;
        ProgressBarGuard.Rotation = 0f;
        ProgressBarGuard.Style = StyleSkinManager.GetStyle("ProgressBarColored", ProgressBarGuard.Style);
        ProgressBarGuard.HandleClick = false;
        AddElement(ProgressBarGuard);
    }

}
