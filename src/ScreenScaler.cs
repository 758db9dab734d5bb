/*
 * Fits a 5:3 layout into the real screen. Init compares the screen's aspect ratio with 5:3,
 * centres a window rectangle in World.BaseWindowRect, and records the scale, the scaled axis and
 * the two leftover border rectangles. GetScaleScreen returns the coefficient only for the axis
 * that was scaled, and 1 otherwise.
 */
using UnityEngine;

internal partial class ScreenScaler
{
    internal const float BaseScreenWidth = 800f;
    internal const float BaseScreenHeight = 480f;
    internal const float AspectRatio = 1.6666666f;
    internal Vector2 windowScale = Vector2.one;
    internal float scaleCoefficient = 1f;
    internal ScaleAxis scaleMode;
    internal Rect leftBorder;
    internal Rect rightBorder;

    internal static EScreenTypes GetScreenType()
    {
        // Screens below 216000 pixels count as the small type; for example, 640x320 is 204800
        // pixels.
        if ((Screen.width * Screen.height) < 216000)
        {
            return EScreenTypes.screen400x240;
        }
        return EScreenTypes.screen800x480;
    }

    internal static Vector2 GetBaseScale()
    {
        return new Vector2(800f / GetScreenTypeWidth(), 480f / GetScreenTypeHeight());
    }

    public float GetScaleScreen(bool isWidth)
    {
        if (isWidth && (this.scaleMode == ScaleAxis.width))
        {
            return this.scaleCoefficient;
        }
        if (!isWidth && (this.scaleMode == ScaleAxis.height))
        {
            return this.scaleCoefficient;
        }
        return 1f;
    }

    internal void Init()
    {
        float num = Screen.width / ((float) Screen.height);
        float num2 = 1.6666666f;
        float num3 = GetScreenTypeWidth();
        float num4 = GetScreenTypeHeight();
        if ((Screen.width == GetScreenTypeWidth()) && (Screen.height == GetScreenTypeHeight()))
        {
            this.scaleMode = ScaleAxis.none;
        }
        else if (num > 1.6666666f)
        {
            // Wider than 5:3: the window keeps the full height and a 5:3 width, centred between
            // side bars. For example, 1920x1080 gives a width of 1800 at x 60.
            float num5 = Screen.height * 1.6666666f;
            World.BaseWindowRect = new Rect((Screen.width - num5) * 0.5f, 0f, num5, Screen.height);
            this.windowScale.x = World.BaseWindowRect.width / num3;
            this.windowScale.y = World.BaseWindowRect.height / num4;
            // The 5:3 ratio divided by the actual ratio, so the result is below 1 here: for
            // 1920x1080, 1.667 over 1.778 gives about 0.94.
            this.scaleCoefficient = num2 / (Screen.width / ((float) Screen.height));
            this.scaleMode = ScaleAxis.width;
            this.leftBorder = new Rect(0f, 0f, World.BaseWindowRect.x, Screen.height);
            this.rightBorder = new Rect(World.BaseWindowRect.xMax, 0f, World.BaseWindowRect.x, Screen.height);
        }
        else
        {
            // Narrower than 5:3: the window takes the full width and a 5:3 height, centred
            // vertically. leftBorder and rightBorder then hold the top and bottom bars.
            float num6 = Screen.width / 1.6666666f;
            World.BaseWindowRect = new Rect(0f, (Screen.height - num6) * 0.5f, Screen.width, num6);
            this.windowScale.x = World.BaseWindowRect.width / num3;
            this.windowScale.y = World.BaseWindowRect.height / num4;
            this.scaleCoefficient = (Screen.width / ((float) Screen.height)) / num2;
            this.scaleMode = ScaleAxis.height;
            this.leftBorder = new Rect(0f, 0f, Screen.width, World.BaseWindowRect.y);
            this.rightBorder = new Rect(0f, World.BaseWindowRect.yMax, Screen.width, World.BaseWindowRect.y);
        }
    }
}
