/*
 * Serializable FriendInfo subtype with no added fields; InviteInfo uses it for the parent.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System;

    [Serializable]
    public class ParentInfo : FriendInfo
    {
    }
}
