// Stand-in for UnityEngine.UI.Text (the engine is not here): holds the string; preferred size estimated from length and font size.
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private Font m_Font;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
        [SerializeField] private bool m_BestFit;

        public virtual string text
        {
            get { return this.m_Text; }
            set { this.m_Text = value ?? ""; }
        }

        public int fontSize
        {
            get { return this.m_FontSize; }
            set { this.m_FontSize = value; }
        }

        public TextAnchor alignment
        {
            get { return this.m_Alignment; }
            set { this.m_Alignment = value; }
        }

        public FontStyle fontStyle
        {
            get { return this.m_FontStyle; }
            set { this.m_FontStyle = value; }
        }

        public bool supportRichText
        {
            get { return this.m_RichText; }
            set { this.m_RichText = value; }
        }

        public float lineSpacing
        {
            get { return this.m_LineSpacing; }
            set { this.m_LineSpacing = value; }
        }

        public Font font
        {
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return this.m_HorizontalOverflow; }
            set { this.m_HorizontalOverflow = value; }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return this.m_VerticalOverflow; }
            set { this.m_VerticalOverflow = value; }
        }

        public bool resizeTextForBestFit
        {
            get { return this.m_BestFit; }
            set { this.m_BestFit = value; }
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
            get { return this.m_RichText ? System.Text.RegularExpressions.Regex.Replace(this.m_Text, "<[^>]+>", "") : this.m_Text; }
        }

        public virtual float preferredWidth
        {
            get
            {
                float max = 0f;
                foreach (string line in this.PlainText.Split('\n'))
                {
                    max = Math.Max(max, this.LineWidth(line));
                }
                return max;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                float wrapWidth = this.rectTransform.rect.width;
                int lines = 0;
                foreach (string line in this.PlainText.Split('\n'))
                {
                    float w = this.LineWidth(line);
                    lines += this.m_HorizontalOverflow == HorizontalWrapMode.Wrap && wrapWidth > 0f ? Math.Max(1, (int)Math.Ceiling(w / wrapWidth)) : 1;
                }
                return lines * this.m_FontSize * this.m_LineSpacing * 1.15f;
            }
        }
    }
}
