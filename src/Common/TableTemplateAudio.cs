using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 音效资源表 Audio，TemplateId 即 AudioId 的值。
    /// </summary>
    [Serializable]
    public class TableTemplateAudio
    {
        public int TemplateId;
        public string ResourcePath;
    }
}
