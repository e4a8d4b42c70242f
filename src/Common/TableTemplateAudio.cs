using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Sound asset table Audio; TemplateId is the AudioId value.
    /// </summary>
    [Serializable]
    public class TableTemplateAudio
    {
        public int TemplateId;
        public string ResourcePath;
    }
}
