using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 服务器错误码提示表 WrongTextDict，TemplateId 即错误码。
    /// </summary>
    [Serializable]
    public class TableTemplateWrongTextDict
    {
        public int TemplateId;
        public string Content;
    }
}
