using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Turntable table ZhuanPan: the reward of slot TemplateId, picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateZhuanPan : WeightedTableTemplate<TableTemplateZhuanPan>
    {
        public int Count;

        public static int WeightTotle
        {
            get { return WeightTotal; }
        }
    }
}
