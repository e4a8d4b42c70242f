/*
 * Serializable FriendInfo subtype with no added fields; ChildInfo lists it for grandchild entries.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;

    [Serializable]
    public class GrandChildInfo : FriendInfo
    {
    }
}
