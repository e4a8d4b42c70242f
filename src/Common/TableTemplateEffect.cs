using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 特效表 Effect。
    /// </summary>
    [Serializable]
    public class TableTemplateEffect
    {
        public int TemplateId;
        public TableTemplateEffect_EffectDatabaseValue EffectDatabaseValue;
    }
}
