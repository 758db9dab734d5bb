/*
 * Extension methods that give the IxtaFen elements, canvases, windows and widgets a get_X/set_X
 * call form. Each one is a single-line pass-through to the property of the same name on its
 * receiver. None holds state or checks its argument, so a call acts exactly as reading or
 * assigning the property, side effects of the setter included. Several names are overloaded across
 * receiver types, such as set_Rect, set_Value, set_AudioClipName, set_Font, set_ShowTitle and
 * set_ScaleMode. C# picks the overload by the static type of the receiver, so the caller must hold
 * the object typed as the class that declares the property.
 */
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

/// <summary>
/// The accessor-call form (x.set_Rect(r), x.get_ScreenRect()) the game's code uses beside the properties of
/// the GUI elements: each one reads or writes the property of that name.
/// </summary>
internal static class ElementAccessors
{
	/// <summary>
	/// The ElementBase overloads reach any element, since they only need the base type; a more
	/// specific overload below with the same name wins when the receiver is typed as that class.
	/// </summary>
	internal static Rect get_Rect(this ElementBase e) { return e.Rect; }
	internal static void set_Rect(this ElementBase e, Rect value) { e.Rect = value; }
	internal static Rect get_ScreenRect(this ElementBase e) { return e.ScreenRect; }
	internal static void set_ScreenRect(this ElementBase e, Rect value) { e.ScreenRect = value; }
	internal static void set_ParentRect(this ElementBase e, Rect value) { e.ParentRect = value; }
	/// <summary>
	/// The layout mode decides how Rect is taken. SlotMachineView places its parts as Relative,
	/// while HTMLContent switches embedded elements to Absolute before giving them pixel rects.
	/// </summary>
	internal static void set_LayoutMode(this ElementBase e, ElementBase.ElementLayoutMode value) { e.LayoutMode = value; }
	internal static GUIStyle get_Style(this ElementBase e) { return e.Style; }
	internal static void set_Style(this ElementBase e, GUIStyle value) { e.Style = value; }
	internal static GUIContent get_Content(this ElementBase e) { return e.Content; }
	internal static void set_Text(this ElementBase e, string value) { e.Text = value; }
	internal static void set_Color(this ElementBase e, Color value) { e.Color = value; }
	internal static void set_Texture(this ElementBase e, Texture2D value) { e.Texture = value; }
	internal static void set_ElementName(this ElementBase e, string value) { e.ElementName = value; }
	internal static void set_HandleClick(this ElementBase e, bool value) { e.HandleClick = value; }
	internal static void set_Rotation(this ElementBase e, float value) { e.Rotation = value; }
	/// <summary>
	/// The getter hands back the delegate itself, so a caller can keep it and put it back later.
	/// The setter assigns, it does not add with +=, so it replaces whatever handler was there.
	/// </summary>
	internal static ElementBase.ClickEventDelegate get_ClickEvent(this ElementBase e) { return e.ClickEvent; }
	internal static void set_ClickEvent(this ElementBase e, ElementBase.ClickEventDelegate value) { e.ClickEvent = value; }
	internal static bool get_IsEnabled(this ElementBase e) { return e.IsEnabled; }
	internal static void set_IsEnabled(this ElementBase e, bool value) { e.IsEnabled = value; }
	internal static void set_IsVisible(this ElementBase e, bool value) { e.IsVisible = value; }
	internal static int get_ElementID(this ElementBase e) { return e.ElementID; }
	internal static void set_ElementID(this ElementBase e, int value) { e.ElementID = value; }

	/// <summary>
	/// Canvas is written with its namespace here because UnityEngine, which this file also imports,
	/// declares a type named Canvas.
	/// </summary>
	internal static Rect get_Rect(this IxtaFen.Canvas c) { return c.Rect; }
	internal static void set_Rect(this IxtaFen.Canvas c, Rect value) { c.Rect = value; }
	internal static bool get_Visible(this IxtaFen.Canvas c) { return c.Visible; }
	internal static void set_Visible(this IxtaFen.Canvas c, bool value) { c.Visible = value; }
	/// <summary>
	/// Modal has only a getter in this set; nothing here changes it.
	/// </summary>
	internal static bool get_Modal(this IxtaFen.Canvas c) { return c.Modal; }

	internal static void set_AudioClipName(this IxtaFen.Button b, string value) { b.AudioClipName = value; }
	internal static void set_Font(this ButtonColored b, Font value) { b.Font = value; }
	internal static void set_Icon(this ButtonColored b, Texture2D value) { b.Icon = value; }
	internal static void set_ScaleMode(this ButtonTexture b, ScaleMode value) { b.ScaleMode = value; }
	/// <summary>
	/// The four ButtonTextureEx faces are set one by one. SlotMachineView's TextureButton fills all
	/// four from one base resource name.
	/// </summary>
	internal static void set_TextureNormal(this ButtonTextureEx b, Texture2D value) { b.TextureNormal = value; }
	internal static void set_TextureHover(this ButtonTextureEx b, Texture2D value) { b.TextureHover = value; }
	internal static void set_TextureActive(this ButtonTextureEx b, Texture2D value) { b.TextureActive = value; }
	internal static void set_TextureDisable(this ButtonTextureEx b, Texture2D value) { b.TextureDisable = value; }
	internal static bool get_IsSelected(this RButton b) { return b.IsSelected; }
	internal static void set_IsSelected(this RButton b, bool value) { b.IsSelected = value; }

	/// <summary>
	/// ToggleButton, TextField, HorizontalSliderFixed and ProgressBarColored each take a Value of
	/// their own type: bool, string, int and float. The overload that runs is fixed by the
	/// receiver's declared type.
	/// </summary>
	internal static void set_Value(this ToggleButton t, bool value) { t.Value = value; }
	internal static void set_AudioClipName(this ToggleButton t, string value) { t.AudioClipName = value; }
	internal static void set_Value(this TextField t, string value) { t.Value = value; }

	internal static void set_Value(this HorizontalSliderFixed s, int value) { s.Value = value; }
	internal static void set_MaxValue(this HorizontalSliderFixed s, int value) { s.MaxValue = value; }
	/// <summary>
	/// The slider's popup style is exposed both ways; SlotMachineView gives it a skin style by
	/// name.
	/// </summary>
	internal static GUIStyle get_StylePopup(this HorizontalSliderFixed s) { return s.StylePopup; }
	internal static void set_StylePopup(this HorizontalSliderFixed s, GUIStyle value) { s.StylePopup = value; }
	internal static void set_TextureThumb(this HorizontalSliderFixed s, Texture2D value) { s.TextureThumb = value; }
	internal static void set_ScaleMode(this HorizontalSliderFixed s, ScaleMode value) { s.ScaleMode = value; }
	internal static void set_AudioClipName(this HorizontalSliderFixed s, string value) { s.AudioClipName = value; }
	internal static void set_BorderLeft(this HorizontalSliderFixed s, int value) { s.BorderLeft = value; }
	internal static void set_BorderRight(this HorizontalSliderFixed s, int value) { s.BorderRight = value; }
	internal static void set_BorderTop(this HorizontalSliderFixed s, int value) { s.BorderTop = value; }
	internal static void set_BorderBottom(this HorizontalSliderFixed s, int value) { s.BorderBottom = value; }

	internal static void set_Value(this ProgressBarColored p, float value) { p.Value = value; }
	internal static void set_MaxValue(this ProgressBarColored p, float value) { p.MaxValue = value; }

	/// <summary>
	/// The assignment runs the HTMLContent.HtmlText setter. That setter turns null into an empty
	/// string and parses the whole markup again at once, so calling this every frame re-parses
	/// every frame.
	/// </summary>
	internal static void set_HtmlText(this HTMLContent h, string value) { h.HtmlText = value; }
	internal static void set_Titles(this HTMLContentTable t, List<string> value) { t.Titles = value; }
	internal static void set_Table(this HTMLContentTable t, Dictionary<int, List<string>> value) { t.Table = value; }
	internal static void set_TitlesWidthList(this HTMLContentTable t, List<float> value) { t.TitlesWidthList = value; }
	internal static void set_ShowTitle(this IxtaFen.Table t, bool value) { t.ShowTitle = value; }
	internal static void set_ContentTable(this IxtaFen.Table t, List<string[]> value) { t.ContentTable = value; }

	internal static ContentElement[] get_Contents(this SlotToolbar s) { return s.Contents; }
	internal static void set_Contents(this SlotToolbar s, ContentElement[] value) { s.Contents = value; }
	internal static void set_Value(this SlotToolbar s, int value) { s.Value = value; }
	internal static void set_WaitTime(this SlotToolbar s, float value) { s.WaitTime = value; }
	internal static void set_CountButton(this SlotToolbar s, int value) { s.CountButton = value; }
	internal static void set_Dimension(this SlotToolbar s, int value) { s.Dimension = value; }
	internal static void set_ViewRect(this ScrollGroup s, Rect value) { s.ViewRect = value; }
	internal static void set_HorizontalStyle(this ScrollGroup s, GUIStyle value) { s.HorizontalStyle = value; }
	internal static void set_VerticalStyle(this ScrollGroup s, GUIStyle value) { s.VerticalStyle = value; }

	/// <summary>
	/// The assignment runs the SlotMashineWinTab.CurrentTypeLighting setter. That setter restarts
	/// the chosen sequence at its first step and clears every row's highlight, even when the same
	/// preset is set again.
	/// </summary>
	internal static void set_CurrentTypeLighting(this SlotMashineWinTab w, LightingPreset value) { w.CurrentTypeLighting = value; }
	/// <summary>
	/// The jackpot element is only referenced: the win table toggles its IsVisible while
	/// _jackPotLighting is set, and lets go of it in Delete.
	/// </summary>
	internal static void set_JackPotElement(this SlotMashineWinTab w, ElementBase value) { w.JackPotElement = value; }
	internal static bool get_IsActive(this DoubleSoundPanel d) { return d.IsActive; }
	internal static void set_IsActive(this DoubleSoundPanel d, bool value) { d.IsActive = value; }

	/// <summary>
	/// WindowID is read-only through this class.
	/// </summary>
	internal static int get_WindowID(this Window w) { return w.WindowID; }
	/// <summary>
	/// The WindowEx style getters and setters come in pairs, so a caller can read a style, clone or
	/// change it, and set it back.
	/// </summary>
	internal static GUIContent[] get_ButtonContents(this WindowEx w) { return w.ButtonContents; }
	internal static void set_ButtonContents(this WindowEx w, GUIContent[] value) { w.ButtonContents = value; }
	internal static GUIStyle get_StyleBackground(this WindowEx w) { return w.StyleBackground; }
	internal static void set_StyleBackground(this WindowEx w, GUIStyle value) { w.StyleBackground = value; }
	internal static GUIStyle get_StyleFrame(this WindowEx w) { return w.StyleFrame; }
	internal static void set_StyleFrame(this WindowEx w, GUIStyle value) { w.StyleFrame = value; }
	internal static GUIStyle get_StyleTitle(this WindowEx w) { return w.StyleTitle; }
	internal static void set_StyleTitle(this WindowEx w, GUIStyle value) { w.StyleTitle = value; }
	internal static GUIStyle get_StyleButtons(this WindowEx w) { return w.StyleButtons; }
	internal static void set_StyleButtons(this WindowEx w, GUIStyle value) { w.StyleButtons = value; }
	internal static void set_TitleText(this WindowEx w, string value) { w.TitleText = value; }
	internal static void set_ShowTitle(this WindowEx w, bool value) { w.ShowTitle = value; }
	internal static void set_TitleWidth(this WindowEx w, float value) { w.TitleWidth = value; }
	internal static void set_TitleMarignY(this WindowEx w, float value) { w.TitleMarignY = value; }
	internal static void set_TabStyle(this WindowEx w, WindowEx.TabSide value) { w.TabStyle = value; }
	internal static void set_ButtonPadding(this WindowEx w, float value) { w.ButtonPadding = value; }
	internal static void set_ButtonSize(this WindowEx w, float value) { w.ButtonSize = value; }
	internal static void set_WinOverButtonsPxl(this WindowEx w, float value) { w.WinOverButtonsPxl = value; }
	/// <summary>
	/// Label takes its font, text colour and alignment one property at a time.
	/// </summary>
	internal static void set_Font(this IxtaFen.Label l, Font value) { l.Font = value; }
	internal static void set_TextColor(this IxtaFen.Label l, Color value) { l.TextColor = value; }
	internal static void set_Alignment(this IxtaFen.Label l, TextAnchor value) { l.Alignment = value; }
	internal static void set_border(this DrawTextureGraphics d, RectOffset value) { d.border = value; }
	internal static Texture2D get_ImgOff(this RepeatButtonElement r) { return r.ImgOff; }
}
