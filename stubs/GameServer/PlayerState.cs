// Stand-in for the game server's player store: one player's money, cash-out progress, withdrawals,
// records and invited friends, kept in memory only.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class PlayerState
    {
        public string PlayerId;
        public string OpenId;
        public string NickName;
        public string Avatar;
        public string RelationCode;
        public long CreateTime;

        // Red-packet balance (fen)
        public int RedPackTotal;
        public bool RedPackExist = true;
        public List<DrawRecord> DrawRecords = new List<DrawRecord>();

        // Payout progress (tier id -> 0..10000), paid-out tiers, payout records
        public Dictionary<int, int> Progress = new Dictionary<int, int>();
        public List<int> PaymentList = new List<int>();
        public List<PaymentRecord> PaymentRecords = new List<PaymentRecord>();
        public int DailyVideoCount;
        public int DailyBarrierCount;
        public int LoginDays;

        // Invites: master, disciples (each with their own), relation red packet (fen), claimed tasks, relation payout tiers and records
        public Friend Parent;
        public List<Friend> Children = new List<Friend>();
        public int RelationLegalMoney;
        public List<int> FriendTaskList = new List<int>();
        public List<int> RelationPaymentList = new List<int>();
        public List<RelationRecord> RelationRecords = new List<RelationRecord>();
        public List<DayRecord> DayRecords = new List<DayRecord>();
        // Videos a friend must watch to count as verified; videos this player has reported
        public int RelateValidVideoCount = 3;
        public int ContributeCount;

        public class Friend
        {
            public string PlayerId;
            public string Name;
            public string Avatar;
            public bool Ident;
            public int Money;
            public int TodayMoney;
            public int UnreadMoney;
            public int VideoCount;
            public List<Friend> Children = new List<Friend>();
        }

        public class DrawRecord
        {
            public long CreateTime;
            public int Amount;
            public string OrderId;
            public bool Completed;
        }

        public class PaymentRecord
        {
            public string Time;
            public string Desc;
        }

        public class RelationRecord
        {
            public string Desc;
            public string Time;
            public int Amount;
        }

        public class DayRecord
        {
            public string Time;
            public int Child;
            public int GrandChild;
        }

        /// <summary>
        /// A new player with a few invited friends (two of them verified) and three days of contributions.
        /// </summary>
        public PlayerState(string playerId, string avatarBaseUrl, long now)
        {
            PlayerId = playerId;
            NickName = "玩家" + playerId;
            Avatar = avatarBaseUrl + playerId + ".png";
            RelationCode = "R" + playerId;
            CreateTime = now;
            LoginDays = 1;

            Parent = NewFriend(playerId + "00", "孟浩然", avatarBaseUrl, true, 0, 0, 0, 0);
            Friend li = NewFriend(playerId + "01", "李白", avatarBaseUrl, true, 350, 50, 50, 12);
            li.Children.Add(NewFriend(playerId + "11", "贺知章", avatarBaseUrl, true, 120, 20, 20, 5));
            li.Children.Add(NewFriend(playerId + "12", "高适", avatarBaseUrl, false, 0, 0, 0, 1));
            Friend du = NewFriend(playerId + "02", "杜甫", avatarBaseUrl, true, 200, 30, 0, 8);
            du.Children.Add(NewFriend(playerId + "21", "岑参", avatarBaseUrl, true, 60, 10, 10, 3));
            Friend wang = NewFriend(playerId + "03", "王维", avatarBaseUrl, false, 0, 0, 0, 0);
            Children.Add(li);
            Children.Add(du);
            Children.Add(wang);

            DateTime today = DateTimeOffset.FromUnixTimeMilliseconds(now).LocalDateTime.Date;
            DayRecords.Add(new DayRecord { Time = today.ToString("yyyy-MM-dd HH:mm:ss"), Child = 80, GrandChild = 30 });
            DayRecords.Add(new DayRecord { Time = today.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), Child = 120, GrandChild = 40 });
            DayRecords.Add(new DayRecord { Time = today.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss"), Child = 90, GrandChild = 20 });
        }

        private static Friend NewFriend(string id, string name, string avatarBaseUrl, bool ident, int money, int todayMoney, int unreadMoney, int videoCount)
        {
            return new Friend
            {
                PlayerId = id,
                Name = name,
                Avatar = avatarBaseUrl + id + ".png",
                Ident = ident,
                Money = money,
                TodayMoney = todayMoney,
                UnreadMoney = unreadMoney,
                VideoCount = videoCount
            };
        }

        /// <summary>
        /// Number of verified disciples (recruit tasks count these).
        /// </summary>
        public int IdentFriendCount()
        {
            int count = 0;
            foreach (Friend child in Children)
            {
                if (child.Ident)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
