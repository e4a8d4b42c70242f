using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Asset data in one row of the effect table.
    /// </summary>
    [Serializable]
    public class TableTemplateEffect_EffectDatabaseValue
    {
        public string EffectResourcePath;
    }
}
