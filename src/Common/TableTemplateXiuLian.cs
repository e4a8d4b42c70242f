using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Cultivation reward table XiuLian: one row is picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateXiuLian : WeightedTableTemplate<TableTemplateXiuLian>
    {
        public int Count;
    }
}
