using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Random reward (lucky bag) table RandomReward: one row is picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateRandomReward
    {
        public int TemplateId;
        public int ItemId;
        public float Count;
        public int Weight;

        private static int _weightTotal = -1;

        /// <summary>
        /// Sum of all positive weights.
        /// </summary>
        public static int WeightTotle
        {
            get
            {
                if (_weightTotal < 0)
                {
                    int total = 0;
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRandomReward>(row =>
                    {
                        if (row.Weight > 0)
                        {
                            total += row.Weight;
                        }
                    });
                    _weightTotal = total;
                }
                return _weightTotal;
            }
        }
    }
}
