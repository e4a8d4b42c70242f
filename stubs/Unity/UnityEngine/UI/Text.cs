// Stand-in for UnityEngine.UI.Text (the engine is not here): holds the string; preferred size estimated from length and font size.
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private float m_LineSpacing = 1f;

        public virtual string text
        {
            get { return this.m_Text; }
            set { this.m_Text = value ?? ""; }
        }

        // glyph width: a CJK character is about fontSize wide, others half that
        private float LineWidth(string line)
        {
            float width = 0f;
            foreach (char ch in line)
            {
                width += ch > 0x2E7F ? this.m_FontSize : this.m_FontSize * 0.5f;
            }
            return width;
        }

        private string PlainText
        {
            get { return System.Text.RegularExpressions.Regex.Replace(this.m_Text, "<[^>]+>", ""); }
        }

        public virtual float preferredHeight
        {
            get
            {
                float wrapWidth = this.rectTransform.rect.width;
                int lines = 0;
                foreach (string line in this.PlainText.Split('\n'))
                {
                    lines += wrapWidth > 0f ? Math.Max(1, (int)Math.Ceiling(this.LineWidth(line) / wrapWidth)) : 1;
                }
                return lines * this.m_FontSize * this.m_LineSpacing * 1.15f;
            }
        }
    }
}
