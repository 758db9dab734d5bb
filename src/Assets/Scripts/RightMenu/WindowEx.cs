/*
 * Draws a window element made of a background, a frame, an optional centered title and a strip of
 * toggle tabs docked to one side. Most sizes are percentages of ScreenRect. The setters for
 * contents, padding, size and overlap call DoCalculateElementRect, which runs SetElementPositions
 * to lay out one rect per tab and cut the strip out of the background and frame rects. Draw paints
 * the background, frame and title only on Repaint, then draws each tab as a GUI.Toggle; choosing a
 * different enabled tab stores it as the selection, raises ClickEvent and plays the click sound.
 * The tab rects, disabled flags and selection are indexed in step with the content array, so
 * contents must be set through ButtonContents and laid out before Draw runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
    [ElementAttribute]
    public class WindowEx : ElementBase
    {
        /// <summary>
        /// Side the tabs dock to. None draws no tabs and leaves the background and frame at the
        /// full ScreenRect.
        /// </summary>
        public enum TabSide
        {
            None,
            Left,
            Rigth,
            Top,
            Bottom
        }

        /// <summary>
        /// When true and not in editor mode, Top docking replaces the overlap and padding with
        /// fixed values on two specific screen types.
        /// </summary>
        public bool UseAutoPadding = true;

        /// <summary>
        /// Default instance with no tab contents, returned by GetNewInstance.
        /// </summary>
        public WindowEx()
        {
            this._buttonClickSound = "ui_click";
            this._bottomLabel = new GUIContent(string.Empty);
            this._buttonSize = 10f;
            this._winOverButtonsPxl = 10f;
            this._buttonPadding = 10f;
            this._title = 50f;
            this._elementName = "WindowEx";
            this._visBack = true;
            this._text = string.Empty;
            this._visibleButton = new Dictionary<int, Rect>();
            this._disabledButtonsList = new ArrayList();
            this._stylebutton = StyleFactory.GetStyle("button", null);
        }

        /// <summary>
        /// In editor mode the window gets two placeholder tabs with matching enabled flags. They
        /// are not laid out until DoCalculateElementRect runs.
        /// </summary>
        public WindowEx(Canvas parentCanvas)
        {
            this._buttonClickSound = "ui_click";
            this._bottomLabel = new GUIContent(string.Empty);
            this._buttonSize = 10f;
            this._winOverButtonsPxl = 10f;
            this._buttonPadding = 10f;
            this._title = 50f;
            this._elementName = "WindowEx";
            this._visBack = true;
            this._text = string.Empty;
            this._visibleButton = new Dictionary<int, Rect>();
            this._disabledButtonsList = new ArrayList();
            this.ParentCanvas = parentCanvas;
            this._stylebutton = StyleFactory.GetStyle("button", null);
            if (ElementBase.EditorMode)
            {
                this._contents = new GUIContent[]
                {
                    new GUIContent("Button 1"),
                    new GUIContent("Button 2")
                };
                this._selected = 0;
                this._disabledButtonsList = new ArrayList();
                for (int i = 0; i < this._contents.Length; i++)
                {
                    this._disabledButtonsList.Add(false);
                }
            }
        }

        /// <summary>
        /// Applies the same defaults as the other constructors, then overwrites them from original.
        /// The disabled flags and tab rects are copied into new collections, but the content array
        /// and the styles are the same references as original's, so editing a style through one
        /// window affects the other.
        /// </summary>
        public WindowEx(WindowEx original)
            : base(original)
        {
            this._buttonClickSound = "ui_click";
            this._bottomLabel = new GUIContent(string.Empty);
            this._buttonSize = 10f;
            this._winOverButtonsPxl = 10f;
            this._buttonPadding = 10f;
            this._title = 50f;
            this._elementName = "WindowEx";
            this._visBack = true;
            this._text = string.Empty;
            this._visibleButton = new Dictionary<int, Rect>();
            this._disabledButtonsList = new ArrayList();
            this._stylebutton = StyleFactory.GetStyle("button", null);
            if (ElementBase.EditorMode)
            {
                this._contents = new GUIContent[]
                {
                    new GUIContent("Button 1"),
                    new GUIContent("Button 2")
                };
                this._selected = 0;
                this._disabledButtonsList = new ArrayList();
                for (int i = 0; i < this._contents.Length; i++)
                {
                    this._disabledButtonsList.Add(false);
                }
            }
            this.UseAutoPadding = original.UseAutoPadding;
            this._buttonClickSound = original._buttonClickSound;
            this._bottomLabel = new GUIContent(original._bottomLabel);
            this._buttonSize = original._buttonSize;
            this._winOverButtonsPxl = original._winOverButtonsPxl;
            this._buttonPadding = original._buttonPadding;
            this._title = original._title;
            this._titleMarign = original._titleMarign;
            this._elementName = original._elementName;
            this._visBack = original._visBack;
            this._text = original._text;
            this._docking = original._docking;
            this._stylebackground = original._stylebackground;
            this._styleframe = original._styleframe;
            this._styletitle = original._styletitle;
            this._stylebutton = original._stylebutton;
            this._contents = original._contents;
            this._selected = original._selected;
            this._disabledButtonsList = new ArrayList(original._disabledButtonsList);
            this._visibleButton = new Dictionary<int, Rect>(original._visibleButton);
            this._rframebackground = original._rframebackground;
            this._rectbackground = original._rectbackground;
            this._backgroundtitlerect = original._backgroundtitlerect;
        }

        /// <summary>
        /// Drops the style references before the base cleanup runs.
        /// </summary>
        public override void Delete()
        {
            this._stylebackground = null;
            this._styleframe = null;
            this._styletitle = null;
            this._stylebutton = null;
            base.Delete();
        }

        public string TabClickAudioName
        {
            get { return this._buttonClickSound; }
            set { this._buttonClickSound = value; }
        }

        public override string ElementName
        {
            get { return this._elementName; }
            set { this._elementName = value; }
        }

        public override string ElementType
        {
            get { return "WindowEx"; }
        }

        public GUIStyle StyleBackground
        {
            get { return this._stylebackground; }
            set { this._stylebackground = value; }
        }

        public GUIStyle StyleFrame
        {
            get { return this._styleframe; }
            set { this._styleframe = value; }
        }

        /// <summary>
        /// Setting a non-null title style refreshes the cached title rect, because its height comes
        /// from that style's background texture.
        /// </summary>
        public GUIStyle StyleTitle
        {
            get { return this._styletitle; }
            set
            {
                this._styletitle = value;
                if (this._styletitle != null)
                {
                    this._backgroundtitlerect = this.GetTitleRect();
                }
            }
        }

        public GUIStyle StyleButtons
        {
            get { return this._stylebutton; }
            set { this._stylebutton = value; }
        }

        public string TitleText
        {
            get { return this._text; }
            set { this._text = value; }
        }

        /// <summary>
        /// The cached title rect is refreshed only when the title is turned on, because
        /// GetTitleRect returns zero height while the title is off.
        /// </summary>
        public bool ShowTitle
        {
            get { return this._visBack; }
            set
            {
                this._visBack = value;
                if (this._styletitle != null)
                {
                    if (this._visBack)
                    {
                        this._backgroundtitlerect = this.GetTitleRect();
                    }
                }
            }
        }

        /// <summary>
        /// Title width as a percentage of the screen width. The title stays centered horizontally.
        /// </summary>
        public float TitleWidth
        {
            get { return this._title; }
            set
            {
                this._title = value;
                if (this._styletitle != null)
                {
                    this._backgroundtitlerect = this.GetTitleRect();
                }
            }
        }

        /// <summary>
        /// Vertical offset of the title from the top of ScreenRect, as a percentage of its height.
        /// </summary>
        public float TitleMarignY
        {
            get { return this._titleMarign; }
            set
            {
                this._titleMarign = value;
                if (this._styletitle != null)
                {
                    this._backgroundtitlerect = this.GetTitleRect();
                }
            }
        }

        /// <summary>
        /// Only refreshes the title rect. Tab and background rects change only when
        /// DoCalculateElementRect runs.
        /// </summary>
        public override Rect Rect
        {
            get { return this._rect; }
            set
            {
                this._rect = value;
                if (this._styletitle != null)
                {
                    this._backgroundtitlerect = this.GetTitleRect();
                }
            }
        }

        /// <summary>
        /// Changing the side does not trigger a new layout; it takes effect at the next
        /// DoCalculateElementRect.
        /// </summary>
        public WindowEx.TabSide TabStyle
        {
            get { return this._docking; }
            set { this._docking = value; }
        }

        /// <summary>
        /// Setting new contents re-enables every tab, selects tab 0 and lays out the tabs. Setting
        /// null keeps the previous flags, selection and rects.
        /// </summary>
        public GUIContent[] ButtonContents
        {
            get { return this._contents; }
            set
            {
                this._contents = value;
                if (this._contents != null)
                {
                    this._disabledButtonsList = new ArrayList();
                    for (int i = 0; i < this._contents.Length; i++)
                    {
                        this._disabledButtonsList.Add(false);
                    }
                    this._selected = 0;
                    this.DoCalculateElementRect();
                }
            }
        }

        /// <summary>
        /// Gap before the first tab and after the last, as a percentage of the window's length
        /// along the strip.
        /// </summary>
        public float ButtonPadding
        {
            get { return this._buttonPadding; }
            set
            {
                this._buttonPadding = value;
                this.DoCalculateElementRect();
            }
        }

        /// <summary>
        /// Depth of the tab strip: a percentage of the window's width for Left and Rigth, and of
        /// its height for Top and Bottom.
        /// </summary>
        public float ButtonSize
        {
            get { return this._buttonSize; }
            set
            {
                this._buttonSize = value;
                this.DoCalculateElementRect();
            }
        }

        /// <summary>
        /// Pixels each tab reaches into the window area, so the tabs overlap the frame edge.
        /// </summary>
        public float WinOverButtonsPxl
        {
            get { return this._winOverButtonsPxl; }
            set
            {
                this._winOverButtonsPxl = value;
                this.DoCalculateElementRect();
            }
        }

        /// <summary>
        /// With ScreenRect at x 0, width 400 and height 300, _title 50 and _titleMarign 10: width =
        /// 200, x = 0 + 200 - 25 * 4 = 100, and y = 30. The height is the title background's pixel
        /// height, or 0 when the title is hidden or has no background, so a hidden title takes no
        /// space.
        /// </summary>
        private Rect GetTitleRect()
        {
            Rect result = new Rect();
            result.x = this.ScreenRect.x + this.ScreenRect.width / 2f -
                       (this._title / 2f) * (this.ScreenRect.width / 100f);
            result.y = this.ScreenRect.y + this._titleMarign * this.ScreenRect.height / 100f;
            result.width = this.ScreenRect.width / 100f * this._title;
            if (this._visBack && this._styletitle != null &&
                this._styletitle.normal.background != null)
            {
                result.height = this._styletitle.normal.background.height;
            }
            else
            {
                result.height = 0f;
            }
            return result;
        }

        /// <summary>
        /// Returns the laid-out rect for a tab, or an empty rect when the index is past the last
        /// laid-out tab.
        /// </summary>
        internal Rect GetButtonRect(int btn)
        {
            if (btn < this._visibleButton.Count)
            {
                return this._visibleButton[btn];
            }
            return default(Rect);
        }

        /// <summary>
        /// Resets both background rects to the full ScreenRect. When contents, a button style and a
        /// docking side are all present, it rebuilds one rect per tab, keyed by index, and cuts the
        /// strip out of the backgrounds; otherwise the previous tab rects are kept.
        /// </summary>
        private void SetElementPositions()
        {
            this._rframebackground = this.ScreenRect;
            this._rectbackground = this.ScreenRect;
            if (this._contents != null && this.StyleButtons != null && this._docking != WindowEx.TabSide.None)
            {
                this._visibleButton = new Dictionary<int, Rect>();
                float offset = 0f;
                float buttonHeight = 0f;
                float buttonWidth;
                switch (this._docking)
                {
                    case TabSide.Left:
                        // offset = ScreenRect.height * _buttonPadding / 100, and the tabs share
                        // the remaining height evenly. For example, a height of 400, padding 10
                        // and two tabs give offset 40 and two 160-high tabs at y + 40 and y + 200.
                        offset = this.ScreenRect.height / 100f * this._buttonPadding;
                        buttonHeight = (this.ScreenRect.height - offset * 2f) / this._contents.Length;
                        buttonWidth = this.ScreenRect.width / 100f * this._buttonSize;
                        // The backgrounds move right and narrow by the strip width, so they start
                        // where the tabs end.
                        this._rframebackground.x = this._rframebackground.x + buttonWidth;
                        this._rectbackground.x = this._rectbackground.x + buttonWidth;
                        this._rframebackground.width = this._rframebackground.width - buttonWidth;
                        this._rectbackground.width = this._rectbackground.width - buttonWidth;
                        for (int k = 0; k < this._contents.Length; k++)
                        {
                            Rect value = new Rect();
                            value.x = this.ScreenRect.x; 
                            value.y = offset + this.ScreenRect.y + buttonHeight * k;
                            value.width = buttonWidth;
                            value.height = buttonHeight;
                            // Tabs stay anchored at the left edge and widen into the window by the
                            // overlap plus the style's left overflow.
                            value.width = value.width + this._winOverButtonsPxl + this.StyleButtons.overflow.left;
                            this._visibleButton.Add(k, value);
                        }
                        break;
                    case TabSide.Rigth:
                        offset = this.ScreenRect.height / 100f * this._buttonPadding;
                        buttonHeight = (this.ScreenRect.height - offset * 2f) / this._contents.Length;
                        buttonWidth = this.ScreenRect.width / 100f * this._buttonSize;
                        // Here the backgrounds keep their x and only narrow, because the strip is
                        // on the right.
                        this._rframebackground.width = this._rframebackground.width - buttonWidth;
                        this._rectbackground.width = this._rectbackground.width - buttonWidth;
                        float overlap = this._winOverButtonsPxl + this.StyleButtons.overflow.right;
                        for (int l = 0; l < this._contents.Length; l++)
                        {
                            Rect value = new Rect();
                            value.x = this.ScreenRect.x + this.ScreenRect.width - buttonWidth;
                            value.y = this.ScreenRect.y + offset + buttonHeight * l;
                            value.width = buttonWidth;
                            value.height = buttonHeight;
                            // Shifting left and widening by the same amount keeps each tab's right
                            // edge on the window edge while it reaches into the window by the
                            // overlap.
                            value.x = value.x - overlap;
                            value.width = value.width + overlap;
                            this._visibleButton.Add(l, value);
                        }
                        break;
                    case TabSide.Top:
                        {
                            // These overrides write to the fields themselves, so values set
                            // through ButtonPadding and WinOverButtonsPxl are replaced on these
                            // screen types and stay replaced.
                            if (this.UseAutoPadding && !ElementBase.EditorMode)
                            {
                                if (Device.GetScreenType() == EScreenTypes.screen800x480)
                                {
                                    this._winOverButtonsPxl = 7f;
                                    this._buttonPadding = 9f;
                                }
                                if (Device.GetScreenType() == EScreenTypes.screen960x540)
                                {
                                    this._winOverButtonsPxl = 4f;
                                    this._buttonPadding = 2f;
                                }
                            }
                            // The style's top padding is added to the percentage before scaling,
                            // so it widens the side gaps in proportion to the window width rather
                            // than by a fixed number of pixels.
                            offset = this.ScreenRect.width / 100f * (this._buttonPadding + this.StyleButtons.padding.top);
                            buttonHeight = this.ScreenRect.height / 100f * this._buttonSize;
                            buttonWidth = (this.ScreenRect.width - offset * 2f) / this._contents.Length;
                            // The backgrounds move down by the strip height. The frame's height
                            // gets the style's top padding back in pixels, while the inner rect
                            // does not.
                            this._rframebackground.y = this._rframebackground.y + buttonHeight;
                            this._rectbackground.y = this._rectbackground.y + buttonHeight;
                            this._rframebackground.height = this._rframebackground.height - buttonHeight +
                                                            this.StyleButtons.padding.top;
                            this._rectbackground.height = this._rectbackground.height - buttonHeight;
                            
                            for (int m = 0; m < this._contents.Length; m++)
                            {
                                Rect value = new Rect();
                                value.x = this.ScreenRect.x + offset + buttonWidth * m;
                                value.y = this.ScreenRect.y; 
                                value.width = buttonWidth;
                                value.height = buttonHeight;
                                // Tabs keep their top on the window edge and grow down into the
                                // window by the overlap plus the style's top overflow.
                                value.height = value.height + this._winOverButtonsPxl + this.StyleButtons.overflow.top;
                                this._visibleButton.Add(m, value);
                            }
                            break;
                        }
                    case TabSide.Bottom:
                        {
                            // Unlike Top, these screen overrides ignore UseAutoPadding and editor
                            // mode.
                            if (Device.GetScreenType() == EScreenTypes.screen800x480)
                            {
                                this._winOverButtonsPxl = 14.5f;
                                this._buttonPadding = 9f;
                            }
                            if (Device.GetScreenType() == EScreenTypes.screen960x540)
                            {
                                this._winOverButtonsPxl = 5f;
                                this._buttonPadding = 5f;
                            }
                            offset = this.ScreenRect.width / 100f * this._buttonPadding;
                            buttonHeight = this.ScreenRect.height / 100f * this._buttonSize;
                            buttonWidth = (this.ScreenRect.width - offset * 2f) / this._contents.Length;
                            // Only the heights shrink, since the strip sits at the bottom and the
                            // backgrounds keep their y.
                            this._rframebackground.height = this._rframebackground.height - buttonHeight;
                            this._rectbackground.height = this._rectbackground.height - buttonHeight;
                            for (int i = 0; i < this._contents.Length; i++)
                            {
                                Rect value = new Rect();
                                value.x = this.ScreenRect.x + offset + buttonWidth * i;
                                value.y = this.ScreenRect.y + this.ScreenRect.height - buttonHeight;
                                value.width = buttonWidth;
                                value.height = buttonHeight;
                                // Moving up and growing by the overlap keeps each tab's bottom on
                                // the window edge.
                                value.y = value.y - this._winOverButtonsPxl;
                                value.height = value.height + this._winOverButtonsPxl;
                                this._visibleButton.Add(i, value);
                            }
                            break;
                        }
                }
            }
        }

        public int GetValue()
        {
            return this._selected;
        }

        /// <summary>
        /// Selects a tab from code and raises ClickEvent just as a click does, but without the
        /// click sound and without checking the index or the disabled flag.
        /// </summary>
        public void SetValue(int val)
        {
            this._selected = val;
            if (this.ClickEvent != null)
            {
                this.ClickEvent(this, null);
            }
        }

        /// <summary>
        /// Indexes past the current flag count are ignored. The flags are reset whenever
        /// ButtonContents is set, so call this afterwards.
        /// </summary>
        public void SetDisable(int buttonIndex, bool value)
        {
            if (buttonIndex < this._disabledButtonsList.Count)
            {
                this._disabledButtonsList[buttonIndex] = value;
            }
        }

        /// <summary>
        /// Sets the background style's left and top border to the frame's size plus its horizontal
        /// and vertical overflow. It runs on every repaint, so the border follows the current frame
        /// rect.
        /// </summary>
        private void BuildContent()
        {
            this._stylebackground.border.left = (int)(this._rframebackground.width + this._stylebackground.overflow.left +
                                                this._stylebackground.overflow.right);
            this._stylebackground.border.top = (int)(this._rframebackground.height + this._stylebackground.overflow.top +
                                               this._stylebackground.overflow.bottom);
        }

        /// <summary>
        /// Lays out the tabs and backgrounds, then applies the same border sizing as BuildContent
        /// if a background style is set.
        /// </summary>
        protected override void DoCalculateElementRect()
        {
            this.SetElementPositions();
            if (this._stylebackground != null)
            {
                this._stylebackground.border.left = (int)(this._rframebackground.width + this._stylebackground.overflow.left +
                                                    this._stylebackground.overflow.right);
                this._stylebackground.border.top = (int)(this._rframebackground.height + this._stylebackground.overflow.top +
                                                   this._stylebackground.overflow.bottom);
            }
        }

        public override void Draw()
        {
            // An invisible window still runs DrawPreproccess and DrawFinalize, so the base
            // bookkeeping stays paired.
            if (!this.IsVisible)
            {
                base.DrawPreproccess();
                base.DrawFinalize();
                return;
            }
            base.DrawPreproccess();
            // While eventLock is set, only Repaint events get past this point, so the tabs take no
            // input.
            if (base.eventLock && Event.current.type != EventType.Repaint)
            {
                return;
            }
            // The background, frame and title take no input, so they are drawn only during
            // Repaint.
            if (Event.current.type == EventType.Repaint)
            {
                if (this._stylebackground != null)
                {
                    BuildContent();
                    this._stylebackground.Draw(this._rframebackground, this._bottomLabel, this.ElementID);
                }
                
                if (this._styleframe != null)
                {
                    this._styleframe.Draw(this._rectbackground, this._bottomLabel, this.ElementID);
                }
                
                if (this._styletitle != null && this._visBack)
                {
                    // Recomputed on every repaint, so the title follows ScreenRect changes even
                    // when no setter ran.
                    this._backgroundtitlerect = this.GetTitleRect();
                    this._styletitle.Draw(this._backgroundtitlerect, new GUIContent(this._text), this.ElementID);
                }
            }
            
            if (this._docking != WindowEx.TabSide.None)
            {
                if (this._stylebutton != null)
                {
                    if (this._contents != null)
                    {
                        // Each index reads _visibleButton and _disabledButtonsList in step with
                        // _contents, so both need an entry for every tab; ButtonContents followed
                        // by a layout pass provides them.
                        for (int i = 0; i < this._contents.Length; i++)
                        {
                            // A disabled tab is drawn gray and its toggle result is discarded, so
                            // clicking it changes nothing. GUI.color is restored so the following
                            // controls are not tinted.
                            if (this._disabledButtonsList != null && (bool)this._disabledButtonsList[i])
                            {
                                Color color = GUI.color;
                                GUI.color = Color.gray;
                                GUI.Toggle(this._visibleButton[i], i == this._selected, this._contents[i], this._stylebutton);
                                GUI.color = color;
                            }
                            else if (GUI.Toggle(this._visibleButton[i], i == this._selected, this._contents[i], this._stylebutton) &&
                                i != this._selected && base.ClickEvent != null)
                            {
                                this._selected = i;
                                base.ClickEvent(this, null);
                                this.ButtonPressSoundPlay();
                            }
                        }
                    }
                }
            }
            base.DrawFinalize();
        }

        private void ButtonPressSoundPlay()
        {
            // Plays the configured sound unless the name is null or empty.
            if (this._buttonClickSound != null && this._buttonClickSound != string.Empty)
            {
                World.PlayFx(this._buttonClickSound);
            }
        }

        /// <summary>
        /// Draws in the editor with click handling turned off, wrapping Draw in an extra preprocess
        /// and finalize pair.
        /// </summary>
        public override void EditorDraw()
        {
            base.HandleClick = false;
            base.DrawPreproccess(true, true);
            this.Draw();
            base.DrawFinalize();
        }

        /// <summary>
        /// Returns a fresh default window, not a copy of this one.
        /// </summary>
        public override ElementBase GetNewInstance()
        {
            return new WindowEx();
        }

        public override ElementBase Copy()
        {
            return new WindowEx(this);
        }

        /// <summary>
        /// Tab labels; their count sets how many tabs are laid out and drawn.
        /// </summary>
        private GUIContent[] _contents;

        private WindowEx.TabSide _docking;

        /// <summary>
        /// Tab rects keyed by tab index, rebuilt by SetElementPositions.
        /// </summary>
        private Dictionary<int, Rect> _visibleButton;

        /// <summary>
        /// One boxed bool per tab; true means the tab is drawn gray and ignores clicks.
        /// </summary>
        private ArrayList _disabledButtonsList;

        /// <summary>
        /// Index of the tab drawn as on.
        /// </summary>
        private int _selected;

        private string _elementName;

        private GUIStyle _stylebackground;

        private GUIStyle _styleframe;

        private GUIStyle _styletitle;

        private GUIStyle _stylebutton;

        private bool _visBack;

        private string _text;

        private Rect _backgroundtitlerect;

        private Rect _visiblebutton;

        /// <summary>
        /// Rect the background style is drawn in, with the tab strip cut out.
        /// </summary>
        private Rect _rframebackground;

        /// <summary>
        /// Rect the frame style is drawn in, with the tab strip cut out.
        /// </summary>
        private Rect _rectbackground;

        private float _title;

        private float _titleMarign;

        private float _buttonPadding;

        private float _buttonSize;

        private float _winOverButtonsPxl;

        private string _buttonClickSound;

        /// <summary>
        /// Empty content passed when drawing the background and frame.
        /// </summary>
        private GUIContent _bottomLabel;
    }
}
