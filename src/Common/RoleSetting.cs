using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 玩家存档（GameRecord.Role），经 JsonUtility 存成 JSON。字段初值就是新玩家的起点：
    /// 第 1 关，提示和解锁各 3 次，体力由 IdiomModel 按 RecoverTiLiEndTime = 0 补满，
    /// 转盘次数由 IdiomModel 在新的一天（LastTimeTurntable = 0 不是今天）设为每日上限。
    /// 旧存档里缺的字段也取这些初值。
    /// </summary>
    [Serializable]
    public class RoleSetting
    {
        /// <summary>
        /// 典故收集：每个成语每个字收集到的次数。
        /// </summary>
        [Serializable]
        public class IdiomDianGuData
        {
            public List<int> WordNums = new List<int>();
            public bool IsCollected;
            public bool IsFirstGet = true;
            public bool IsFirstReward = true;

            public IdiomDianGuData()
            {
            }

            public IdiomDianGuData(List<int> wordNums)
            {
                this.WordNums = wordNums ?? new List<int>();
            }
        }

        public int TiLi;
        public int Gold;
        public int HintCount = 3;
        public int DeblockingCount = 3;
        public int Level = 1;
        public int RandomLevel;
        public long RecoverTiLiEndTime;
        public bool LastLevelIsPass;
        public int RoleLevel = 1;
        public int HomeLevel = 1;
        public int XunXianTimes;
        public List<int> GodFriends = new List<int>();
        public bool FirstRedPacketIsGet;
        public long LastTimeTurntable;
        public int PromotePopupId;
        public bool HasRandomReward;
        public int RandomRewardItemId;
        public long LastShowInterstitialAdTime;
        public int RemainTimesTurntable;

        // 签到和在线时长
        public int signNum;
        public string signData = string.Empty;
        public string lastOnlineDateTime = string.Empty;
        public int onlineSeconds;
        public int[] signGetTreasureStates = new int[4];

        // 挑战
        public int TiaoZhanLevel;
        public long PreTiaoZhanTime;
        public long TiaoZhanUseTime;
        public int TiaoZhanTimes;
        public int TiaoZhanTiShiTimes;

        // 修炼
        public int XiuLianLevel = 1;
        public long PreXiuLianTime;
        public int XiuLianTimes;
        public int XiuLianUseTime;
        public int XiuLianRandomLevel;

        /// <summary>
        /// JsonUtility 不存字典，存盘时由 GameRecord 拆成下面两个列表，读档后再拼回来。
        /// </summary>
        [NonSerialized]
        public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();

        [SerializeField]
        private List<int> _idiomDianGuKeys = new List<int>();

        [SerializeField]
        private List<IdiomDianGuData> _idiomDianGuValues = new List<IdiomDianGuData>();

        // 新手引导
        public bool BeginnerGuidFirstLevel;
        public bool BeginnerGuidFirstAnswer;
        public bool BeginnerGuidFirstError;
        public bool BeginnerGuidFirstDeblocking;

        public bool HaveAgreement;

        internal void OnBeforeSave()
        {
            if (this.IdiomDianGuDictionary == null)
            {
                this.IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();
            }

            this.IdiomDianGuDictionary.ToLists(this._idiomDianGuKeys, this._idiomDianGuValues);
        }

        internal void OnAfterLoad()
        {
            this.IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();
            this.IdiomDianGuDictionary.FromLists(this._idiomDianGuKeys, this._idiomDianGuValues);
            if (this.GodFriends == null)
            {
                this.GodFriends = new List<int>();
            }

            // 宝箱状态至少 4 格
            if (this.signGetTreasureStates == null || this.signGetTreasureStates.Length < 4)
            {
                var states = new int[4];
                if (this.signGetTreasureStates != null)
                {
                    Array.Copy(this.signGetTreasureStates, states, this.signGetTreasureStates.Length);
                }

                this.signGetTreasureStates = states;
            }
        }
    }
}
