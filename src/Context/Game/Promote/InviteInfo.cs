/*
 * Serializable invite tree: one parent record, a list of children that each hold grandchildren,
 * and a refresh time string.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class InviteInfo
    {
        public string refreshDataDailyTime;
        public ParentInfo parentInfo;
        public List<ChildInfo> childInfos = new List<ChildInfo>();
    }
}
