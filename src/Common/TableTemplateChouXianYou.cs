using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 寻仙抽奖表 ChouXianYou：ItemId 6 的一行是仙友，其余是普通道具。
    /// </summary>
    [Serializable]
    public class TableTemplateChouXianYou
    {
        public int TemplateId;
        public int ItemId;
        public int Weight;
    }
}
