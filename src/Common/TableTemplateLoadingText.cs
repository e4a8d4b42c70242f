using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Loading screen tip table LoadingText.
    /// </summary>
    [Serializable]
    public class TableTemplateLoadingText
    {
        public int TemplateId;
        public string Hint;
    }
}
