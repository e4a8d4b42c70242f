using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Reward table DianGu for repeated allusion claims: one row is picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateDianGu : WeightedTableTemplate<TableTemplateDianGu>
    {
        public int Count;
    }
}
