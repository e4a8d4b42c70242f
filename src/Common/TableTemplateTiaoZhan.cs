using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Challenge reward table TiaoZhan: one row is picked at random by Weight.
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
        /// Sum of all positive weights.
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
