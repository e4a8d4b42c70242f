/*
 * Serializable friend record that also holds its own list of grandchild entries.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ChildInfo : FriendInfo
    {
        public List<GrandChildInfo> childInfos = new List<GrandChildInfo>();
    }
}
