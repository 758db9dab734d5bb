/*
 * Pairs a skill with an icon texture and two value strings. The base value is drawn through an
 * HTML label whose rect is given in pixels and stored as percentages of the base window.
 */
namespace IxtaFen
{
    using UnityEngine;

    internal class SkillValueRow
    {
        public SkillKind skill;
        public Texture2D txt;
        private string _base_value;
        public string secondValue;
        public HTMLLabel m_LabelBaseValue;

        /// <summary>
        /// Starts with SkillKind.count as the skill, an empty base value and a new label.
        /// </summary>
        public SkillValueRow()
        {
            this.skill = SkillKind.count;
            this._base_value = string.Empty;
            this.m_LabelBaseValue = new HTMLLabel();
        }

        public string base_value
        {
            get
            {
                return this._base_value;
            }
            set
            {
                this._base_value = value;
                // Keeps the label text in step with base_value. secondValue has no such link.
                this.m_LabelBaseValue.HtmlText = value;
            }
        }

        /// <summary>
        /// Converts a pixel rect into percentages of World.BaseWindowRect, with x and width
        /// measured against its width and y and height against its height. It then switches the
        /// label to relative layout.
        /// </summary>
        public void SetRect(Rect rc_pix)
        {
            Rect rect = new Rect();
            rect.x = Utility.CalculatePercentage(rc_pix.x, World.BaseWindowRect.width);
            rect.y = Utility.CalculatePercentage(rc_pix.y, World.BaseWindowRect.height);
            rect.width = Utility.CalculatePercentage(rc_pix.width, World.BaseWindowRect.width);
            rect.height = Utility.CalculatePercentage(rc_pix.height, World.BaseWindowRect.height);
            this.m_LabelBaseValue.LayoutMode = ElementBase.ElementLayoutMode.Relative;
            this.m_LabelBaseValue.Rect = rect;
        }

        public void Delete()
        {
            this.m_LabelBaseValue.Delete();
            this.txt = null;
        }

        public void Draw()
        {
            if (this.m_LabelBaseValue != null)
            {
                this.m_LabelBaseValue.Draw();
            }
        }
    }
}
