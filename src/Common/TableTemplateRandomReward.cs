using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 随机奖励（福袋）表 RandomReward：按 Weight 随机一行。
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
        /// 所有正权重之和。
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
