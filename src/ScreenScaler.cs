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
        if ((Screen.width * Screen.height) < 216000)
        {
            return EScreenTypes.screen400x240;
        }
        return EScreenTypes.screen800x480;
    }

    internal static Vector2 GetBaseScale()
    {
        return new Vector2(800f / ((float) GetScreenTypeWidth()), 480f / ((float) GetScreenTypeHeight()));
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
        float num = ((float) Screen.width) / ((float) Screen.height);
        float num2 = 1.6666666f;
        float num3 = GetScreenTypeWidth();
        float num4 = GetScreenTypeHeight();
        if ((Screen.width == GetScreenTypeWidth()) && (Screen.height == GetScreenTypeHeight()))
        {
            this.scaleMode = ScaleAxis.none;
        }
        else if (num > 1.6666666f)
        {
            float num5 = ((float) Screen.height) * 1.6666666f;
            World.BaseWindowRect = new Rect((((float) Screen.width) - num5) * 0.5f, 0f, num5, (float) Screen.height);
            this.windowScale.x = World.BaseWindowRect.width / num3;
            this.windowScale.y = World.BaseWindowRect.height / num4;
            this.scaleCoefficient = num2 / (((float) Screen.width) / ((float) Screen.height));
            this.scaleMode = ScaleAxis.width;
            this.leftBorder = new Rect(0f, 0f, World.BaseWindowRect.x, (float) Screen.height);
            this.rightBorder = new Rect(World.BaseWindowRect.xMax, 0f, World.BaseWindowRect.x, (float) Screen.height);
        }
        else
        {
            float num6 = ((float) Screen.width) / 1.6666666f;
            World.BaseWindowRect = new Rect(0f, (((float) Screen.height) - num6) * 0.5f, (float) Screen.width, num6);
            this.windowScale.x = World.BaseWindowRect.width / num3;
            this.windowScale.y = World.BaseWindowRect.height / num4;
            this.scaleCoefficient = (((float) Screen.width) / ((float) Screen.height)) / num2;
            this.scaleMode = ScaleAxis.height;
            this.leftBorder = new Rect(0f, 0f, (float) Screen.width, World.BaseWindowRect.y);
            this.rightBorder = new Rect(0f, World.BaseWindowRect.yMax, (float) Screen.width, World.BaseWindowRect.y);
        }
    }
}
