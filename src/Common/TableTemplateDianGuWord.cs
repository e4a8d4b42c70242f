using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 典故成语表 DianGuWord：闯关、修炼奖励的字从这些成语里抽。
    /// PinYin 每字一个，用空格隔开。
    /// </summary>
    [Serializable]
    public class TableTemplateDianGuWord
    {
        public int TemplateId;
        public string Idiom;
        public string PinYin;
        public string Icon;
        public string Explain;
        public string Source;
        public string DianGu;

        private static List<TableTemplateDianGuWord> _idiomDianGuList;

        public static List<TableTemplateDianGuWord> IdiomDianGuList
        {
            get
            {
                if (_idiomDianGuList == null)
                {
                    var list = new List<TableTemplateDianGuWord>();
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateDianGuWord>(row => list.Add(row));
                    _idiomDianGuList = list;
                }
                return _idiomDianGuList;
            }
        }
    }
}
