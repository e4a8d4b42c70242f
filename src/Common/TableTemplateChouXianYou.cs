using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Immortal-seeking draw table ChouXianYou: the row with ItemId 6 is an immortal friend, the rest are normal items.
    /// </summary>
    [Serializable]
    public class TableTemplateChouXianYou
    {
        public int TemplateId;
        public int ItemId;
        public int Weight;
    }
}
