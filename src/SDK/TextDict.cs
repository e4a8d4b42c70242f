using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Text table, read on first use from Resources/Text/TextDict.json: {"rows":[{"Key":..,"Text":..}]}.
    /// Key is a TextDictType name, or a numeric id used by LanguageManager.ToContent.
    /// </summary>
    public class TextDict
    {
        private const string TextDictPath = "Text/TextDict";

        [Serializable]
        private class TextRow
        {
            public string Key;
            public string Text;
        }

        [Serializable]
        private class TextRows
        {
            public List<TextRow> rows = new List<TextRow>();
        }

        private Dictionary<string, string> _texts;

        /// <summary>
        /// With arguments, fills them in with string.Format, e.g. LevelCount "第{0}关" with 5 gives "第5关".
        /// </summary>
        public string GetString(TextDictType type, params object[] args)
        {
            string text;
            // A missing key is logged and the enum name is shown instead of failing.
            if (!GetTexts().TryGetValue(type.ToString(), out text))
            {
                LogManager.LogError("text not found: " + type);
                return type.ToString();
            }
            // Without args the text is returned unformatted, so its braces need no escaping; a {n}
            // beyond args makes string.Format throw.
            if (args == null || args.Length == 0)
            {
                return text;
            }
            return string.Format(text, args);
        }

        public string GetContent(int id)
        {
            string text;
            // A missing id gives an empty string and is not logged, unlike GetString.
            return GetTexts().TryGetValue(id.ToString(), out text) ? text : string.Empty;
        }

        private Dictionary<string, string> GetTexts()
        {
            if (_texts != null)
            {
                return _texts;
            }
            // Assigned before loading, so a missing or unreadable file is tried once and later
            // calls get an empty table.
            _texts = new Dictionary<string, string>();
            TextAsset textAsset = Resources.Load<TextAsset>(TextDictPath);
            if (textAsset == null)
            {
                LogManager.LogError("text dict not found: " + TextDictPath);
                return _texts;
            }
            TextRows textRows = JsonUtility.FromJson<TextRows>(textAsset.text);
            if (textRows != null && textRows.rows != null)
            {
                foreach (TextRow row in textRows.rows)
                {
                    // For a repeated Key the later row wins.
                    _texts[row.Key] = row.Text;
                }
            }
            return _texts;
        }
    }
}
