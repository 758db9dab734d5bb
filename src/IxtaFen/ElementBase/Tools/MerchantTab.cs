/*
 * A tab strip of ElementView buttons drawn as toggles over an optional background and frame style,
 * with left and right arrow buttons drawn before them. _selectedButton holds the chosen index.
 * SetValue changes it, and so does a click on an enabled toggle whose isPressed and isSelected
 * flags are both false; either way ClickEvent is raised. Toggles with isPressed set are drawn grey
 * and their result is ignored. Toggles with isSelected set show "..." and send clicks to
 * OnUnsteadyButtonClick instead. The padding, size and overlap setters rerun
 * DoCalculateElementRect, which rebuilds the button rects and then resizes the background border.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace IxtaFen
{
    [ElementAttribute]
    public partial class MerchantTab : ElementBase
    {
        private ButtonCustomStyle left;
        private ButtonCustomStyle right;
        private int leftButtonIndex;
        private string normalLeftName;
        private string normalRightName;
        private string pressedLeftName;
        private string pressedRightName;
        private bool isLeftPressedChanged;
        private bool isRightPressedChanged;
        private List<ElementView> _ButtonsList;
        /// <summary>
        /// Index of the current tab within _ButtonsList. It defaults to 0.
        /// </summary>
        private int _selectedButton;
        private string elementName;
        private GUIStyle background;
        private GUIStyle frame;
        private GUIStyle buttonsStyle;
        /// <summary>
        /// Draw starts its button loop at this index, so buttons before it are not drawn.
        /// </summary>
        private int visibleStartButton;
        private Rect backgroundRect;
        private Rect frameRect;
        private float padding;
        private float size;
        public bool UseAutoPadding;
        private float winOverButtonsPxl;
        private string _TabClickAudioName;
        /// <summary>
        /// Empty content passed when painting the background and frame styles.
        /// </summary>
        private GUIContent _content;

        public MerchantTab()
        {
            left = new ButtonCustomStyle();
            right = new ButtonCustomStyle();

            normalLeftName = "arrow_tab_r";
            pressedLeftName = "arrow_tab_r";
            normalRightName = "arrow_tab_l";
            pressedRightName = "arrow_tab_l";
            _ButtonsList = new List<ElementView>();
            elementName = "WindowMerchantTab";
            padding = 10f;
            size = 10f;
            UseAutoPadding = true;
            winOverButtonsPxl = 10f;
            _TabClickAudioName = "ui_click";
            _content = new GUIContent(string.Empty);
            buttonsStyle = StyleFactory.GetStyle("button", null);
        }
        public MerchantTab(Canvas parentCanvas)
        {
            left = new ButtonCustomStyle();
            right = new ButtonCustomStyle();

            normalLeftName = "arrow_tab_r";
            pressedLeftName = "arrow_tab_r";
            normalRightName = "arrow_tab_l";
            pressedRightName = "arrow_tab_l";
            _ButtonsList = new List<ElementView>();
            elementName = "WindowMerchantTab";
            padding = 10f;
            size = 10f;
            UseAutoPadding = true;
            winOverButtonsPxl = 10f;
            _TabClickAudioName = "ui_click";
            _content = new GUIContent(string.Empty);
            ParentCanvas = parentCanvas;
            buttonsStyle = StyleFactory.GetStyle("button", null);
            CalculateElementRect();
        }
        public MerchantTab(MerchantTab original) : base(original)
        {
            left = new ButtonCustomStyle();
            right = new ButtonCustomStyle();
            normalLeftName = original.normalLeftName;
            pressedLeftName = original.pressedLeftName;
            normalRightName = original.normalRightName;
            pressedRightName = original.pressedRightName;
            // Each button is rebuilt with its own GUIContent, so changing icons on the copy leaves
            // the source's buttons untouched.
            _ButtonsList = original._ButtonsList.ConvertAll(b => new ElementView { area = b.area, iconContent = new GUIContent(b.iconContent), isEnabled = b.isEnabled, isSelected = b.isSelected, isPressed = b.isPressed });
            elementName = original.elementName;
            padding = original.padding;
            size = original.size;
            UseAutoPadding = original.UseAutoPadding;
            winOverButtonsPxl = original.winOverButtonsPxl;
            _TabClickAudioName = original._TabClickAudioName;
            _content = new GUIContent(string.Empty);
            // Styles are cloned because DoCalculateElementRect writes into background.border, and
            // a shared style would let one tab's resize change the other's.
            background = original.background != null ? new GUIStyle(original.background) : null;
            frame = original.frame != null ? new GUIStyle(original.frame) : null;
            buttonsStyle = original.buttonsStyle != null ? new GUIStyle(original.buttonsStyle) : null;
            CalculateElementRect();
        }

        /// <summary>
        /// Appends without recomputing rects. A rect setter such as ButtonSize must run before the
        /// new button gets a layout.
        /// </summary>
        internal void AddButton(ElementView tb)
        {
            _ButtonsList.Add(tb);
        }

        public override void Delete()
        {
            // The style references are dropped before the base class cleanup runs.
            background = null;
            frame = null;
            buttonsStyle = null;
            base.Delete();
        }

        public string TabClickAudioName
        {
            get { return _TabClickAudioName; }
            set { _TabClickAudioName = value; }
        }

        public override string ElementName
        {
            get { return elementName; }
            set { this.elementName = value; }
        }

        public override string ElementType
        {
            get { return "WindowMerchantTab"; }
        }

        public GUIStyle StyleBackground
        {
            get { return background; }
            set { background = value; }
        }
        public GUIStyle StyleFrame
        {
            get { return frame; }
            set { frame = value; }
        }
        public GUIStyle StyleButtons
        {
            get { return buttonsStyle; }
            set { buttonsStyle = value; }
        }
        public override Rect Rect
        {
            get { return _rect; }
            set { this._rect = value; }
        }
        public float ButtonPadding
        {
            get { return padding; }
            set
            {
                padding = value;
                DoCalculateElementRect();
            }
        }
        public float ButtonSize
        {
            get { return size; }
            set
            {
                size = value;
                DoCalculateElementRect();
            }
        }
        public float WinOverButtonsPxl
        {
            get { return winOverButtonsPxl; }
            set
            {
                winOverButtonsPxl = value;
                DoCalculateElementRect();
            }
        }
        public int GetValue() { return _selectedButton; }
        public void SetValue(int val)
        {
            // Negative indices are ignored. Setting the current value again raises no event.
            if (val < 0) return;

            if (_selectedButton != val)
            {
                _selectedButton = val;
                if (ClickEvent != null)
                {
                    ClickEvent(this, null);
                }
            }
        }
        public void SetDisable(int buttonIndex, bool value)
        {
            // Out-of-range indices are ignored. The flag set here makes Draw grey the button and
            // discard its clicks.
            if (buttonIndex > -1 && buttonIndex < _ButtonsList.Count)
            {
                _ButtonsList[buttonIndex].isPressed = value;
            }
        }

        protected override void DoCalculateElementRect()
        {
            DoRecalculateButtonsRects();
            if (background != null)
            {
                // Each border is the rect size plus both overflows on that axis, truncated to int.
                // Example: a 300x40 backgroundRect with left and right overflow 5 and top and
                // bottom overflow 2 gives border.left 310 and border.top 44.
                background.border.left = (int)(backgroundRect.width + background.overflow.left + background.overflow.right);
                background.border.top = (int)(backgroundRect.height + background.overflow.top + background.overflow.bottom);
            }
        }

        public bool this[int index]
        {
            // Out-of-range reads return false, and out-of-range writes do nothing.
            get { return _ButtonsList.Count > index && index > -1 ? _ButtonsList[index].isPressed : false; }
            set
            {
                if (_ButtonsList.Count > index && index > -1)
                    _ButtonsList[index].isPressed = value;
            }
        }
        public override void Draw()
        {
            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
                return;
            }
            DrawPreproccess();
            // While eventLock is set, only Repaint events get past this point.
            if (eventLock && Event.current.type != EventType.Repaint) return;
            // The arrow buttons are drawn before the background, so on Repaint the background and
            // frame paint over them.
            right.Draw();
            left.Draw();
            if (Event.current.type == EventType.Repaint)
            {
                if (background != null)
                {
                    BackgroundStyleInit();
                    background.Draw(backgroundRect, _content, ElementID);
                }
                if (frame != null)
                {
                    frame.Draw(frameRect, _content, ElementID);
                }
            }
            if (buttonsStyle != null)
            {
                for (int i = visibleStartButton; i < _ButtonsList.Count; i++)
                {
                    if (_ButtonsList[i].isEnabled)
                    {
                        bool isSelected = _ButtonsList[i].isSelected;
                        if (_ButtonsList[i].isPressed)
                        {
                            // A pressed button is drawn grey as the selected or unselected toggle,
                            // its result is discarded and the previous GUI color is restored.
                            Color alpha = GUI.color;
                            GUI.color = Color.gray;
                            GUI.Toggle(_ButtonsList[i].area, i == _selectedButton, _ButtonsList[i].iconContent, buttonsStyle);
                            GUI.color = alpha;
                        }
                        else
                        {
                            // The toggle returns true while shown as selected, so only a true
                            // result on a different index counts as a new click.
                            bool status = GUI.Toggle(_ButtonsList[i].area, i == _selectedButton, isSelected ? new GUIContent("...") : _ButtonsList[i].iconContent, buttonsStyle);

                            if (status && i != _selectedButton)
                            {
                                // Selection changes only when a ClickEvent handler is attached.
                                // Without one, clicks leave _selectedButton as it was.
                                if (ClickEvent != null)
                                {
                                    // Buttons marked isSelected keep the current selection and
                                    // report their index through ElementEventArgs to
                                    // OnUnsteadyButtonClick.
                                    if (_ButtonsList[i].isEnabled && _ButtonsList[i].isSelected)
                                    {
                                        ElementEventArgs eventObj = new ElementEventArgs(i, string.Empty, string.Empty);
                                        eventObj.value = i;
                                        OnUnsteadyButtonClick(this, eventObj);
                                    }
                                    else
                                    {
                                        // The index is stored before ClickEvent fires, so handlers
                                        // calling GetValue see the new tab. The click sound
                                        // follows.
                                        _selectedButton = i;
                                        ClickEvent(this, null);

                                        PlayClickAudio();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            DrawFinalize();
        }

        public override void EditorDraw()
        {
            // Click handling is turned off, then the normal Draw path renders the strip inside an
            // editor preprocess and finalize pair.
            HandleClick = false;
            DrawPreproccess(true, true);
            Draw();
            DrawFinalize();
        }

        public override ElementBase GetNewInstance()
        {
            return new MerchantTab();
        }

        public override ElementBase Copy()
        {
            return new MerchantTab(this);
        }
    }

    /// <summary>
    /// One keyframe of a label animation: transform, tint and time.
    /// </summary>
    public class AnimationFrame
    {
        public Vector2 scale;
        public Color color;
        public Vector2 position;
        public float rotation;
        public float time;
        public AnimationFrame()
        {
            // The defaults are unit scale and white, with position, rotation and time at zero, so
            // a frame left untouched does not move, scale or tint the label.
            scale = new Vector2(1f, 1f);
            color = Color.white;
        }
    }
}
