using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Server error code message table WrongTextDict; TemplateId is the error code.
    /// </summary>
    [Serializable]
    public class TableTemplateWrongTextDict
    {
        public int TemplateId;
        public string Content;
    }
}
