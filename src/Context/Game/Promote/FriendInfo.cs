/*
 * Plain data for one related player: id, display name and avatar, money totals, the ident flag and
 * a video count.
 */
namespace com.bribevex.Context.Game.Promote
{
    public class FriendInfo
    {
        public int money;
        public bool ident;
        public string playerId;
        public int todayMoney;
        public int unreadMoney;
        public string weiXinName;
        public string weiXinAvatar;
        public int videoCount;
    }
}
