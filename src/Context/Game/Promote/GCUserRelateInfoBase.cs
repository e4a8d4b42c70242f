/*
 * Relation data shared by the relation-info and withdrawal replies. The handlers in PromoteMessage
 * copy these fields into PromoteModel.PromoteInfo.
 */
namespace com.bribevex.Context.Game.Promote
{
    public class GCUserRelateInfoBase : PromoteGCBase
    {
        public string playerId;
        public string parentPlayerId;
        public string createTime;
        public float relationLegalMoney;
        public IntData intListData;
        public int identFriendCount;
        public int relateValidVideoCount;
        public InviteInfo inviteInfo;

    }
}
