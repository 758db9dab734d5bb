/*
 * Draws a text label that opens the platform touch-screen keyboard when tapped and stores the
 * typed result. Draw does all the work: on a mouse-down inside ScreenRect it raises the focus
 * handler and opens the keyboard. On each later Draw call it checks whether the keyboard is done,
 * then copies its text into _text and raises the lost-focus handler. The appearance setters and
 * DoChangeStyle recompute the rectangle.
 */
using System;
using UnityEngine;
namespace IxtaFen
{
	[ElementAttribute]
	public partial class TextInputLabel : ElementBase
	{
		private string name;
		private GUIStyle _textStyle;
		private Font textFont;
		private Color textColor;
		private TextAnchor alignment ;
		/// <summary>
		/// Handle from TouchScreenKeyboard.Open, kept so later Draw calls can check it for
		/// completion.
		/// </summary>
		private TouchScreenKeyboard keyboard;
		/// <summary>
		/// Holds the value edited through the keyboard and seeds the keyboard when it is opened
		/// again; GUI.Label draws _textToShow instead, which Draw never assigns.
		/// </summary>
		public string _text;
		public string _textToShow;
		/// <summary>
		/// Set only when this label opened the keyboard, so only this label reads its result;
		/// cleared after one read.
		/// </summary>
		private bool doInputCheck;
		private EventHandler GetFocusHandle;
		private EventHandler LostFocusHandle;
        /// <summary>
        /// Every constructor sets the same defaults (white text, middle-left, empty strings) before
        /// recomputing the rectangle.
        /// </summary>
        public TextInputLabel()
        {
            name = "LabelTextInput";
            textColor = Color.white;
            alignment = TextAnchor.MiddleLeft;
            _text = string.Empty;
            _textToShow = string.Empty;
            DoRecalculateRect();
        }
        public TextInputLabel(Canvas parentCanvas)
        {
            name = "LabelTextInput";
            textColor = Color.white;
            alignment = TextAnchor.MiddleLeft;
            _text = string.Empty;
            _textToShow = string.Empty;
            ParentCanvas = parentCanvas;
            DoRecalculateRect();
        }
        public TextInputLabel(TextInputLabel original) : base(original)
        {
            name = "LabelTextInput";
            textColor = Color.white;
            alignment = TextAnchor.MiddleLeft;
            _text = string.Empty;
            _textToShow = string.Empty;
            DoRecalculateRect();
        }
        public override string ElementName
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
        /// <summary>
        /// Font, TextColor, Style and Alignment setters each call DoRecalculateRect so layout
        /// follows the change.
        /// </summary>
        public Font Font
		{
			get
			{
				return textFont;
			}
			set
			{
				textFont = value;
				DoRecalculateRect();
			}
		}
        public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
				DoRecalculateRect();
			}
		}
		public override GUIStyle Style
		{
			get
			{
				return _textStyle;
			}
			set
			{
				_textStyle = value;
				DoRecalculateRect();
			}
		}
        public TextAnchor Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
				DoRecalculateRect();
			}
		}
        public override string ElementType
		{
			get
			{
				return "LabelTextInput";
			}
		}
		protected override void DoChangeStyle()
		{
			DoRecalculateRect();
		} 
        public override void Draw()
        {
            // A hidden label still calls DrawPreproccess and DrawFinalize as a pair, but draws
            // nothing and ignores input.
            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
                return;
            }
            DrawPreproccess(true, true);
            GUI.Label(ScreenRect, _textToShow, _textStyle);
            if (Event.current.type == EventType.MouseDown)
            {
                // Checking TouchScreenKeyboard.visible stops a second tap from opening another
                // keyboard while one is already shown.
                if (ScreenRect.Contains(Event.current.mousePosition) && !TouchScreenKeyboard.visible)
                {
                    if (GetFocusHandle != null)
                    {
                        GetFocusHandle(this, null);
                    }
                    keyboard = TouchScreenKeyboard.Open(_text, TouchScreenKeyboardType.Default);
                    doInputCheck = true;
                }
            }
            // Checked on every Draw call, not only on mouse events, because the keyboard finishes
            // between frames; the flag stops the same result being read twice.
            if (doInputCheck && keyboard != null && keyboard.done)
            {
                _text = keyboard.text;
                doInputCheck = false;
                if (LostFocusHandle != null)
                {
                    LostFocusHandle(this, null);
                }
            }
            DrawFinalize();
        }

        /// <summary>
        /// Returns a label built with default values only, while Copy passes this label to the copy
        /// constructor.
        /// </summary>
        public override ElementBase GetNewInstance()
        {
            return new TextInputLabel();
        }
        public override ElementBase Copy()
        {
            return new TextInputLabel(this);
        }
	}
}
