/*
 * Holds the player's promote data and builds flattened views of the invite tree for the UI.
 * InitChilds must run after inviteInfo is set. It clears the five derived collections and refills
 * them from inviteInfo.childInfos, so a second call rebuilds them instead of appending.
 */
namespace com.bribevex.Context.Game.Promote
{
    using System.Collections.Generic;

    public class PromoteInfo
    {
        public string playerId;
        public string parentPlayerId;
        public string createTime;
        public float relationLegalMoney;
        public InviteInfo inviteInfo;
        public GCRelateLegalMoneyDayRecord GCRelateLegalMoneyDayRecord;
        public GCRelateLegalMoneyRecord GCRelateLegalMoneyRecord;
        public IntData intListData;
        public int identFriendCount;
        public int relateValidVideoCount;
        public List<FriendInfo> AllChilds = new List<FriendInfo>();
        public List<FriendInfo> AllGrandChilds = new List<FriendInfo>();
        public Dictionary<int, List<FriendInfo>> MainShowGrandChilds = new Dictionary<int, List<FriendInfo>>();
        public List<int> ChildHaveMoneyIndex = new List<int>();
        public List<int> GrandChildHaveMoneyIndex = new List<int>();

        public void InitChilds()
        {
            this.AllChilds.Clear();
            this.AllGrandChilds.Clear();
            this.MainShowGrandChilds.Clear();
            this.ChildHaveMoneyIndex.Clear();
            this.GrandChildHaveMoneyIndex.Clear();
            for (int i = 0; i < this.inviteInfo.childInfos.Count; i++)
            {
                this.AllChilds.Add(this.inviteInfo.childInfos[i]);
                // Only the first three children belong to the main view. For each of them with
                // nonzero unreadMoney, ChildHaveMoneyIndex stores the child's position.
                if ((i < 3) && (this.inviteInfo.childInfos[i].unreadMoney != 0))
                {
                    this.ChildHaveMoneyIndex.Add(i);
                }
                // After Clear, every child with i < 3 gets a list here, even one with no
                // grandchildren. ContainsKey only guards against adding the same key twice.
                if ((i < 3) && !this.MainShowGrandChilds.ContainsKey(i))
                {
                    this.MainShowGrandChilds.Add(i, new List<FriendInfo>());
                }
                for (int j = 0; j < this.inviteInfo.childInfos[i].childInfos.Count; j++)
                {
                    this.AllGrandChilds.Add(this.inviteInfo.childInfos[i].childInfos[j]);
                    // Each of the first three children shows at most two grandchildren, so the
                    // main view has up to six slots.
                    if ((i < 3) && (j < 2))
                    {
                        this.MainShowGrandChilds[i].Add(this.inviteInfo.childInfos[i].childInfos[j]);
                        if (this.inviteInfo.childInfos[i].childInfos[j].unreadMoney != 0)
                        {
                            // The slot is 2*i+j, which flattens the 3x2 grid. For example, child
                            // 1's second grandchild (j=1) gives slot 3. PromoteModel.GetFriendInfo
                            // turns a slot back into child and position with index/2 and index%2.
                            this.GrandChildHaveMoneyIndex.Add((2 * i) + j);
                        }
                    }
                }
            }
        }
    }
}
