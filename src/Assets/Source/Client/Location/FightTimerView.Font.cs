using IxtaFen;
using UnityEngine;

internal partial class FightTimerView
{
    /// <summary>The count-down's font: the small one on the small screens.</summary>
    private static string GetFontName()
    {
        return ScreenScaler.GetScreenType() == EScreenTypes.screen400x240 ? "font_6" : "font_5";
    }

    private void OnFontLoaded(UnityEngine.Object assign, ResourceCallback wd)
    {
        LabelCountDown.Font = (Font)assign;
    }
}
