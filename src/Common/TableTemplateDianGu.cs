using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 典故重复领取奖励表 DianGu：按 Weight 随机一行。
    /// </summary>
    [Serializable]
    public class TableTemplateDianGu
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
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateDianGu>(row =>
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
