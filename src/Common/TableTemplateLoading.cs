using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 加载界面背景表 Loading。
    /// </summary>
    [Serializable]
    public class TableTemplateLoading
    {
        public int TemplateId;
        public string IconLeft;
        public string IconRight;
    }
}
