using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 转盘表 ZhuanPan：第 TemplateId 格的奖励，按 Weight 随机。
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
        /// 所有正权重之和。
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
