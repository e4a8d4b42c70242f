using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Turntable table ZhuanPan: the reward of slot TemplateId, picked at random by Weight.
    /// </summary>
    [Serializable]
    public class TableTemplateZhuanPan
    {
        public int TemplateId;
        public int ItemId;
        public int Count;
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
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(row =>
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
