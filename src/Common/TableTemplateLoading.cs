using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Loading screen background table Loading.
    /// </summary>
    [Serializable]
    public class TableTemplateLoading
    {
        public int TemplateId;
        public string IconLeft;
        public string IconRight;
    }
}
