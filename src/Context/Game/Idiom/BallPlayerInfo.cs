/*
 * Plain data holder for a player-info reply, with fields and no methods. It carries two top-level
 * timestamps, a list of task entries, and one sub-object per value kind: ints, int lists, longs,
 * strings, times and key-value lists. It also holds a nested client-data wrapper. Several record
 * and payment shapes are declared inside the class as nested types but are not fields of it.
 */
namespace com.bribevex.Context.Game.Idiom
{
    /*******************************************
             玩家信息回包  
         *******************************************/
    public class BallPlayerInfo
    {
        /**
         * 创建时间
         */
        public long createTime;

        /**
         * 服务器时间
         */
        public long serverTime;

        /**
         * 任务信息
         */
        public System.Collections.Generic.List<Work> taskList;

        /// <summary>
        /// Groups every plain int counter and status field of the reply, such as sign-in days,
        /// login days, grade and daily video counts.
        /// </summary>
        public IntData intData;

        public IntListData intListData;

        public LongData longData;

        public StringData stringData;

        public TimeData timeData;

        /// <summary>
        /// IntKeyValueListData declares no fields, so this member only ever carries an empty
        /// object.
        /// </summary>
        public IntKeyValueListData intKeyValueListData;

        /**
         * 客户端数据
         */
        public Data data;

        //  整数
        [System.Serializable]
        public class IntData
        {
            /**
             * 红包提现签到天数
             */
            public int redPackCoinSignDays;

            /**
             * 红包提现签到天数
             */
            public int cashSignDays;

            /**
             * 记录
             */
            public int redPackCoinSignStatus;

            /**
             * 记录
             */
            public int cashSignStatus;

            /**
             * 连续登录天数
             */
            public int loginDays;

            /**
             * 提现档位
             */
            public int grade;

            /**
             * 纸币兑换等级
             */
            public int paperMoneyLevel;

            public int paperMoneyFreeCount;

            public int paperMoneyVideoCount;

            public int videoCount;

            public int clockInCount;

            public int videoButtonCount;

            public int clockInStatus;

            public int dailyVideoCount;

            public int dailyBarrierCount;

            public int relateParentStatus;
        }

        //  整数列表
        [System.Serializable]
        public class IntListData
        {
            public System.Collections.Generic.List<int> paymentList;

            public System.Collections.Generic.List<int> redPackCoinSignReward;
        }

        //  长整数
        [System.Serializable]
        public class LongData
        {
            /**
             * 红包余额
             */
            public long redPackCoin;

            /**
             * 纸币
             */
            public long paperMoney;

            public long paperMoneyFree;
        }

        //  字符串
        [System.Serializable]
        public class StringData
        {
            public string relationCode;
        }

        //  时间
        [System.Serializable]
        public class TimeData
        {
            /**
             * 上一次登录时间
             */
            public long loginLatest;

            public long redPackCoinSignTime;

            public long cashSignTime;

            public long paperMoneyFreeTime;
        }

        //  键值对
        [System.Serializable]
        public class IntKeyValueListData
        {
        }

        /// <summary>
        /// One extra level of nesting: the client fields are reached through data.clientData, not
        /// directly.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public ClientData clientData;
        }

        //  红包记录结构
        [System.Serializable]
        public class RedCoinRecord
        {
            public long coin;

            /// <summary>
            /// Time is kept as a string here, unlike the long timestamps in TimeData, so it cannot
            /// be compared numerically without parsing.
            /// </summary>
            public string time;
            public string reason;
        }

        //  任务结构
        [System.Serializable]
        public class Work
        {
            public int id;

            public int count;

            public int status;

            /// <summary>
            /// Task time is a string, like RedCoinRecord.time, and not a long.
            /// </summary>
            public string time;
        }

        // 客户端数据
        [System.Serializable]
        public class ClientData
        {
            public long lastRecFreeRedTime;
            public int videoRedCoinNum;
            public int freeRedCoinNum;
        }

        /// <summary>
        /// Describes one payment condition. It mixes an int amount, platformMoney, and a long
        /// amount, legalMoney, and uses string fields for the condition and task type.
        /// </summary>
        [System.Serializable]
        public class PaymentConditionConfig
        {
            public int progressCount;

            public string conditionType;

            public int incompleted;

            public int id;

            public int platformMoney;

            public string taskType;

            public int friendCount;

            public long legalMoney;

            public string desc;
        }

        [System.Serializable]
        public class PaymentProgressData
        {
            /// <summary>
            /// Pairs a payment id with a progress value and an on/off flag.
            /// </summary>
            public bool isOn;

            public int paymentId;

            public int progress;
        }

        [System.Serializable]
        public class PaymentRecordData
        {
            public string time;
            public string desc;
        }
    }


}
