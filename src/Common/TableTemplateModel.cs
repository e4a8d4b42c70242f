using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 模型表 Model。
    /// </summary>
    [Serializable]
    public class TableTemplateModel
    {
        public int TemplateId;
        public string ModelResourcePath;
        public int ModelAudioId;
    }
}
