/*
 * Pairs a text string with an optional GUI style, which stays null unless one is given.
 */
namespace IxtaFen
{
    using UnityEngine;

    public class StyledText
    {
        private string _text;
        private GUIStyle _style;

        public StyledText()
        {
            this._text = string.Empty;
        }

        public StyledText(string text)
        {
            this._text = string.Empty;
            // A null argument replaces the empty default, so Text can be null.
            this._text = text;
        }

        public StyledText(string text, GUIStyle style)
        {
            this._text = string.Empty;
            this._text = text;
            this._style = style;
        }

        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        public GUIStyle Style
        {
            get
            {
                return this._style;
            }
            set
            {
                this._style = value;
            }
        }
    }
}
