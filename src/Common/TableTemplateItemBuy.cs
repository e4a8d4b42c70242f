using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 道具购买表 ItemBuy：用元宝买 Count 个 ItemId，价格 Price。
    /// </summary>
    [Serializable]
    public class TableTemplateItemBuy
    {
        public int TemplateId;
        public int ItemId;
        public float Count;
        public int Price;
    }
}
