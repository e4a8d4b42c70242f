using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// Text display.
    /// </summary>
    public static class LanguageManager
    {
        public static void SetText(this Text text, string content)
        {
            if (text == null)
            {
                return;
            }
            text.text = content;
        }

        /// <summary>
        /// Gets a sentence of the text table by numeric id; an empty string when missing.
        /// </summary>
        public static string ToContent(int id)
        {
            return ManagerMediator.TextDict.GetContent(id);
        }
    }
}
