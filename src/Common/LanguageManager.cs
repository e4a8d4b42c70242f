using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文字显示。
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
        /// 按数字 id 取文字表中的一句话，没有时为空串。
        /// </summary>
        public static string ToContent(int id)
        {
            return ManagerMediator.TextDict.GetContent(id);
        }
    }
}
