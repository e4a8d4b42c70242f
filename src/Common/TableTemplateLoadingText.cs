using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 加载界面提示语表 LoadingText。
    /// </summary>
    [Serializable]
    public class TableTemplateLoadingText
    {
        public int TemplateId;
        public string Hint;
    }
}
