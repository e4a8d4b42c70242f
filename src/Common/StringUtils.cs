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
        /// Display width: ASCII characters count 1, others (such as Chinese characters) count 2. E.g. "ab成语" is 6.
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
        /// Cuts by display width: takes whole characters from width start up to length, never half a Chinese character.
        /// E.g. "成语abc".InterceptionCompleteText(0, 5) is "成语a".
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
        /// Returns 0 when it is not an integer.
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
        /// Replaces escaped newlines (\n) written in table text with real newlines.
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
        /// Colours rich text; color looks like "#A76825".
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
