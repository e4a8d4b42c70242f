using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 特效表一行里的资源数据。
    /// </summary>
    [Serializable]
    public class TableTemplateEffect_EffectDatabaseValue
    {
        public string EffectResourcePath;
    }
}
