using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 闯关奖励表 TiaoZhan：按 Weight 随机一行。
    /// </summary>
    [Serializable]
    public class TableTemplateTiaoZhan
    {
        public int TemplateId;
        public int ItemId;
        public int Count;
        public int Weight;

        private static int _weightTotal = -1;

        /// <summary>
        /// 所有正权重之和。
        /// </summary>
        public static int WeightTotal
        {
            get
            {
                if (_weightTotal < 0)
                {
                    int total = 0;
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTiaoZhan>(row =>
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
