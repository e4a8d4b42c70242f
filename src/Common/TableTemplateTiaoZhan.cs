using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Challenge reward table TiaoZhan: one row is picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateTiaoZhan : WeightedTableTemplate<TableTemplateTiaoZhan>
    {
        public int Count;
    }
}
