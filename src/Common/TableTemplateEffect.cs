/*
 * Holds one effect table row: its id and the asset data nested inside it.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Effect table Effect.
    /// </summary>
    [Serializable]
    public class TableTemplateEffect
    {
        public int TemplateId;
        public TableTemplateEffect_EffectDatabaseValue EffectDatabaseValue;
    }
}
