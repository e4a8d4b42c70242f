using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Item purchase table ItemBuy: buys Count of ItemId with ingots for Price.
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
