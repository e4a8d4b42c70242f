using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Player save data (GameRecord.Role), stored as JSON through JsonUtility. The field defaults are a new player's start:
    /// level 1, 3 hints and 3 unlocks; IdiomModel fills stamina up because RecoverTiLiEndTime = 0,
    /// and IdiomModel sets the turntable spins to the daily cap on a new day (LastTimeTurntable = 0 is not today).
    /// Fields missing from old saves take these defaults too.
    /// </summary>
    [Serializable]
    public class RoleSetting
    {
        /// <summary>
        /// Allusion collection: how many times each character of each idiom was collected.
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

        // Sign-in and online time
        public int signNum;
        public string signData = string.Empty;
        public string lastOnlineDateTime = string.Empty;
        public int onlineSeconds;
        public int[] signGetTreasureStates = new int[4];

        // Challenge
        public int TiaoZhanLevel;
        public long PreTiaoZhanTime;
        public long TiaoZhanUseTime;
        public int TiaoZhanTimes;
        public int TiaoZhanTiShiTimes;

        // Cultivation
        public int XiuLianLevel = 1;
        public long PreXiuLianTime;
        public int XiuLianTimes;
        public int XiuLianUseTime;
        public int XiuLianRandomLevel;

        /// <summary>
        /// JsonUtility does not save dictionaries; GameRecord splits this into the two lists below when saving and joins them after loading.
        /// </summary>
        [NonSerialized]
        public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();

        [SerializeField]
        private List<int> _idiomDianGuKeys = new List<int>();

        [SerializeField]
        private List<IdiomDianGuData> _idiomDianGuValues = new List<IdiomDianGuData>();

        // Tutorial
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

            // The chest states need at least 4 slots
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
