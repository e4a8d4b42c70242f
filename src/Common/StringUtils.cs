using System;
using System.Text;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class StringUtils
    {
        public static Color ColorWhite
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        public static Color ColorOrange
        {
            get { return new Color(1f, 0.5f, 0f, 1f); }
        }

        /// <summary>
        /// 显示宽度：ASCII 字符算 1，其它（汉字等）算 2。例如 "ab成语" 为 6。
        /// </summary>
        public static int GetEncoderLength(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            int length = 0;
            foreach (var c in text)
            {
                length += CharWidth(c);
            }

            return length;
        }

        /// <summary>
        /// 按显示宽度截取：从宽度 start 起取不超过 length 的完整字符，不会截断半个汉字。
        /// 例如 "成语abc".InterceptionCompleteText(0, 5) 为 "成语a"。
        /// </summary>
        public static string InterceptionCompleteText(this string text, int start, int length)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            int position = 0;
            int taken = 0;
            foreach (var c in text)
            {
                int width = CharWidth(c);
                if (position >= start)
                {
                    if (taken + width > length)
                    {
                        break;
                    }

                    builder.Append(c);
                    taken += width;
                }

                position += width;
            }

            return builder.ToString();
        }

        /// <summary>
        /// 不是整数时返回 0。
        /// </summary>
        public static int ToInt(this string text)
        {
            int value;
            if (string.IsNullOrEmpty(text) || !int.TryParse(text.Trim(), out value))
            {
                return 0;
            }

            return value;
        }

        public static T ToEnum<T>(string text, T defaultValue) where T : struct, Enum
        {
            T value;
            if (string.IsNullOrEmpty(text) || !Enum.TryParse(text, out value))
            {
                return defaultValue;
            }

            return value;
        }

        public static string LinkText(params string[] texts)
        {
            return string.Concat(texts);
        }

        /// <summary>
        /// 表格文本里写的转义换行（\n）换成真正的换行。
        /// </summary>
        public static string TransformString(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return text.Replace("\\n", "\n");
        }

        /// <summary>
        /// 富文本上色，color 形如 "#A76825"。
        /// </summary>
        public static string FormatColor(string text, string color)
        {
            return "<color=" + color + ">" + text + "</color>";
        }

        private static int CharWidth(char c)
        {
            return c < 128 ? 1 : 2;
        }
    }
}
