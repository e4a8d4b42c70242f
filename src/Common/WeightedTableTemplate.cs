using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Rows of reward table T (DianGu, TiaoZhan, XiuLian, RandomReward, ZhuanPan), one picked at random by Weight.
    /// </summary>
    [Serializable]
    public abstract class WeightedTableTemplate<T> where T : WeightedTableTemplate<T>
    {
        public int TemplateId;
        public int ItemId;
        public int Weight;

        private static int _weightTotal = -1;

        /// <summary>
        /// Sum of all positive weights of table T.
        /// </summary>
        public static int WeightTotal
        {
            get
            {
                if (_weightTotal < 0)
                {
                    int total = 0;
                    ManagerMediator.DataManager.TableTemplatesForeach<T>(row =>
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
