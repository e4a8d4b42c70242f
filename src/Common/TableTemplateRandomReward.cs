using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Random reward (lucky bag) table RandomReward: one row is picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateRandomReward : WeightedTableTemplate<TableTemplateRandomReward>
    {
        public float Count;

        public static int WeightTotle
        {
            get { return WeightTotal; }
        }
    }
}
