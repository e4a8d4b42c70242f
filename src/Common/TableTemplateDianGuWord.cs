using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// Allusion idiom table DianGuWord: the characters rewarded by challenge and cultivation are drawn from these idioms.
    /// PinYin has one syllable per character, separated by spaces.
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
