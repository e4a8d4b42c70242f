/*
 * Holds the idiom game's player state as a singleton and links it to saved data, level downloads,
 * grid hint searches, rewards and ad calls. Init loads the role record into fields and rebuilds
 * TiLi from the saved recovery end time. It then preloads the current level, registers a daily
 * turntable reset and starts a one-second online-time loop. Most mutators write back through
 * SaveData, which copies fields into the role record and saves it, and many then dispatch UI
 * refresh signals. Grid helpers read CurrentIdiomData, so a level must first be set through a call
 * that passes a callback. Login values and the interstitial counter live in the player-prefs store
 * instead.
 */
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.bribevex.SDK;
using com.bribevex.nativecode;
using com.bribevex.Context.UI;
using UnityEngine.UI;
using strange.extensions.pool.api;
using Spine.Unity;
using RedPacket = com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Many fields are public and written directly by callers. Only the fields that LoadData reads
    /// and SaveData writes back survive a restart through the role record. Counters such as
    /// TotalRightIdiomCount and ConsumePhysicPower reset to zero each session.
    /// </summary>
    public class IdiomModel : Singleton<IdiomModel>, IModelSingleton
    {
        /// <summary>
        /// These four grid constants are read from the idiom constants config on every access and
        /// are not cached, unlike MaxTiLiCount and EveryoneTiLiRecoverTime below.
        /// </summary>
        public int WordMaxLengthOfSide { get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordMaxLengthOfSide; } }
        public int WordSize { get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordSize; } }
        public int WordInterval { get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordInterval; } }
        public int IdiomWordCount { get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.IdiomWordCount; } }
        /// <summary>
        /// -1 marks "not read yet". The first MaxTiLiCount access caches the app config value. If
        /// the config returns a negative number, the check stays true and the config is read again
        /// on each access.
        /// </summary>
        private int maxTiliCount = -1;
        public int MaxTiLiCount
        {
            get
            {
                if (maxTiliCount < 0)
                {
                    // Read through ConfigManager.AppInfoConfig, not the ManagerMediator config
                    // used by the other getters, and cached for the life of the model.
                    maxTiliCount = ConfigManager.AppInfoConfig.GetAppMaxTiliCount();
                }
                return maxTiliCount;
            }
        }
        public int LookVideoGetTiLiCount { get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.LookVideoGetTiLiCount; } }
        /// <summary>
        /// Same -1 caching rule as maxTiliCount. The value is the recovery time for one TiLi point.
        /// SetTiLi multiplies it by 1000 before comparing it with ServerTime.
        /// </summary>
        private int tiliTime = -1;
        public int EveryoneTiLiRecoverTime
        {
            get
            {
                if (tiliTime < 0)
                {
                    tiliTime = ConfigManager.AppInfoConfig.GetAppTiliTime();
                }
                return tiliTime;
            }
        }
        /// <summary>
        /// Level is the player's progress counter. LoadData clamps it to at least 1.
        /// </summary>
        public int Level;
        /// <summary>
        /// RandomLevel is the level that gets played once Level passes MaxLevelCount. LoadData
        /// clamps it to at least 2, and GetRandomLevel replaces it.
        /// </summary>
        public int RandomLevel;
        /// <summary>
        /// Chooses which level's data to load. For example, with MaxLevelCount 500, Level 499 or
        /// 500 loads that level, and Level 501 loads RandomLevel.
        /// </summary>
        public int DataLevel
        {
            get
            {
                if (Level > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount)
                {
                    return RandomLevel;
                }
                return Level;
            }
        }
        /// <summary>
        /// Server timestamp at which TiLi will be full again. 0 means no recovery is running, which
        /// SetTiLi and SetTiLiAndStartRecoverTime set whenever TiLi is at or above the maximum.
        /// </summary>
        public long RecoverTiLiEndTime;
        public long RemainRecoverTiLiTime
        {
            get
            {
                // Time left until RecoverTiLiEndTime, minus one. It is in the same unit as
                // EveryoneTiLiRecoverTime, because SetTiLiAndStartRecoverTime divides one by the
                // other.
                return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargetTime(RecoverTiLiEndTime) - 1;
            }
        }

        /// <summary>
        /// Takes the total time left until full and subtracts the time owed for every missing point
        /// except the next one. For example: max 5, TiLi 2, 300 per point, lefttime 800 gives 800 -
        /// (5-2-1)*300 = 200 left on the point being recovered.
        /// </summary>
        public int RemainRecoverOneTiLiTime(int lefttime)
        {
            return lefttime - (MaxTiLiCount - TiLi - 1) * EveryoneTiLiRecoverTime;
        }
        public bool IsMaxTiLi
        {
            get
            {
                return TiLi >= MaxTiLiCount;
            }
        }

        /// <summary>
        /// Cache of level data keyed by level number. One download fills many entries, because each
        /// data file holds a block of levels. The shown code only adds to it and reads from it.
        /// </summary>
        public Dictionary<int, IdiomData> IdiomDatas = new Dictionary<int, IdiomData>();

        /// <summary>
        /// One reward object per screen location. CheckRandomReward creates them lazily and
        /// HideRandomReward destroys them. After Destroy, Unity's overloaded null check treats them
        /// as null, so the next check loads a fresh prefab.
        /// </summary>
        private Transform randomRewardMainViewTrans;
        private Transform randomRewardGameViewTrans;
        public bool HasRandomReward;
        public int RandomRewardItemId;
        /// <summary>
        /// Counts TiLi spends made through SetTiLi since the last random reward check. Reaching 3
        /// lets CheckRandomReward show a reward even when HasRandomReward is false, and that check
        /// resets it to 0.
        /// </summary>
        public int ConsumePhysicPower;

        private int randomRewardID = -1;


        /// <summary>
        /// Snapshot of the TiLi value stored in the role record, taken in LoadData before
        /// SetTiLiAndStartRecoverTime overwrites TiLi.
        /// </summary>
        public int LastTiLi;
        /// <summary>
        /// Not written by SaveData. On the next load, TiLi is rebuilt from RecoverTiLiEndTime, so
        /// any change must go through SetTiLi to keep the end time in step.
        /// </summary>
        public int TiLi;
        public int Gold;
        public int HintCount;
        public int DeblockingCount;
        public int TurntableCount;
        /// <summary>
        /// Gates spending. SetTiLi ignores a negative change while this is false and sets it to
        /// false after a spend, so one spend goes through until other code marks the level passed.
        /// </summary>
        public bool LastLevelIsPass;
        public bool FirstRedPacketIsGet;
        /// <summary>
        /// Compared with today in InitTurntableTimes to decide whether RemainTimesTurntable
        /// restarts at the daily maximum.
        /// </summary>
        public long LastTimeTurntable;
        public int RemainTimesTurntable;
        public int TurntableTimes;
        public bool IsTurnGetRed;
        public int RoleLevel;
        public int HomeLevel;
        public int XunXianTimes;
        /// <summary>
        /// Template ids of owned god friends. CanChouXianYouTemplateIds excludes these, and AddItem
        /// appends to the list for XianYouItemId.
        /// </summary>
        public List<int> GodFriends;
        public IdiomData CurrentIdiomData;
        public bool IsOpenBeginner;
        public long LastGetRedPacketTime;
        public bool CurrentLevelIsUsedReadyRedPacket;
        public int CurrentLevelRedPacketCount;
        /// <summary>
        /// CheckRedPackage triggers a red packet check once this reaches 2 and then sets it back to
        /// 0. It is not saved.
        /// </summary>
        public int TotalRightIdiomCount;
        public int PromotePopupId;
        public long LastOperationTime;
        public bool IsPopupBigRedPacket;
        public const int EveryLevelMaxRedPacketCount = 2;
        /// <summary>
        /// Item id that AddItem treats as a god friend grant. GetChouXianYouTemplateId also matches
        /// draw-table rows on this id.
        /// </summary>
        public const int XianYouItemId = 6;
        public IdiomActivity IdiomActivity;
        public bool IsNeedShowNative;
        public int LevelYuanBao;
        public long LastClickRedOpenTime;
        public bool IsHaveADNoRed;
        public bool isBaiBao;
        public long LastShowInterstitialAdTime;
        public BallPlayerInfo playerInfo;
        /// <summary>
        /// These five fields only mirror the player-prefs values. Each getter below overwrites its
        /// field from the store, and the setters write only to the store.
        /// </summary>
        private string playerID;
        private string openId;
        private string accessToken;
        private string avatar;
        private string nickName;
        public int priorProgress;
        public int addProgressType;
        public bool IsEndOpenRed;
        public bool isShowInterstitialPic;
        public int curTiXianChargeID;
        /// <summary>
        /// Mirror of the stored interstitial count, refreshed only by GetShowInterstitialPicCount.
        /// </summary>
        private int showInterstitialPicCount;
        public bool IsShowZhuanPan;
        public bool IsQianDaoGetRed;
        public List<BallPlayerInfo.PaymentProgressData> paymentProgressData = new List<BallPlayerInfo.PaymentProgressData>();
        /// <summary>
        /// Source list that DealPaymentConfig splits into paymentConfigProgress and
        /// paymentConfigRelation by conditionType.
        /// </summary>
        public List<BallPlayerInfo.PaymentConditionConfig> paymentConditionConfig = new List<BallPlayerInfo.PaymentConditionConfig>();
        public List<BallPlayerInfo.PaymentRecordData> paymentRecordData = new List<BallPlayerInfo.PaymentRecordData>();
        public List<BallPlayerInfo.PaymentConditionConfig> paymentConfigProgress = new List<BallPlayerInfo.PaymentConditionConfig>();
        public List<BallPlayerInfo.PaymentConditionConfig> paymentConfigRelation = new List<BallPlayerInfo.PaymentConditionConfig>();
        /// <summary>
        /// Task list that DealPaymentConfig(false) filters into TaskFriendConfig, keeping rows
        /// whose taskType is "Friend".
        /// </summary>
        public List<BallPlayerInfo.PaymentConditionConfig> TaskConfig = new List<BallPlayerInfo.PaymentConditionConfig>();
        public List<BallPlayerInfo.PaymentConditionConfig> TaskFriendConfig = new List<BallPlayerInfo.PaymentConditionConfig>();
        /// <summary>
        /// Call order matters. LoadData must run before PreloadIdiomData because DataLevel depends
        /// on the loaded Level and RandomLevel. InitOnlineData must run before the online-time loop
        /// starts, because AddOnlineTime parses the stored date string.
        /// </summary>
        public void Init()
        {
            IdiomActivity = new IdiomActivity();
            LoadData();
            PreloadIdiomData(DataLevel);
            // At each daily refresh this restores the full turntable count and saves it.
            // int.MaxValue is passed as the observer's second argument.
            ManagerMediator.DailyRefreshTimeManager.AddZeroObserver(() =>
            {
                RemainTimesTurntable = ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTimesTurntableEveryDay;
                SaveData();
            }, int.MaxValue);
            //AudioManager
            ManagerMediator.AudioManager.SetMute(com.bribevex.SDK.Audio.AudioManager.AudioSetType.Short, true);
            // The six PlayAudio calls sit between SetMute(Short, true) and SetMute(Short, false).
            // Keep new calls inside that pair so they run while the Short set is muted.
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
            ManagerMediator.AudioManager.PlayAudio(AudioId.WordSign);
            ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Gold);
            ManagerMediator.AudioManager.SetMute(com.bribevex.SDK.Audio.AudioManager.AudioSetType.Short, false);

            // Called after the model's own LoadData, since IdiomActivity was only constructed at
            // the top of Init.
            IdiomActivity.LoadData();

            // Writes a first lastOnlineDateTime when the record has none. DateTime.Parse in
            // AddOnlineTime fails on an empty or null string.
            InitOnlineData();

            // Runs AddOnlineTime every 1.0 second. AddOnlineTime adds exactly one second per call,
            // so the stored total is only right while this interval stays at one second.
            ManagerMediator.TaskQueueManager.LoopAction(AddOnlineTime, 1.0f);
        }
        /// <summary>
        /// Clear and the login and scene hooks below have empty bodies, so nothing is reset or
        /// reloaded at those points.
        /// </summary>
        public void Clear()
        {

        }
        public void OnLoadData()
        {

        }
        public void OnHumanLoginBefore()
        {

        }
        public void OnHumanLogin()
        {

        }
        public void OnHumanLoginAfter()
        {

        }
        public void AfterEnterHallScene()
        {

        }
        /// <summary>
        /// Empty. Timed work is done by the loop that Init registers with TaskQueueManager.
        /// </summary>
        public void Tick(float deltaTimeInSecond)
        {
        }

        #region Data
        public void LoadData()
        {
            // Reads the saved role record and clamps values that must start at a minimum: Level,
            // RoleLevel and HomeLevel at least 1, RandomLevel at least 2, XunXianTimes at least 0.
            RoleSetting roleSetting = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            TiLi = roleSetting.TiLi;
            LastTiLi = TiLi;
            Gold = roleSetting.Gold;
            HintCount = roleSetting.HintCount;
            DeblockingCount = roleSetting.DeblockingCount;
            Level = Math.Max(1, roleSetting.Level);
            // Clamped to 2 so that a record with 0 or 1 still gives a usable random level. For
            // example, a stored 0 becomes 2.
            RandomLevel = Math.Max(2, roleSetting.RandomLevel);
            RecoverTiLiEndTime = roleSetting.RecoverTiLiEndTime;
            LastLevelIsPass = roleSetting.LastLevelIsPass;
            RoleLevel = Math.Max(1, roleSetting.RoleLevel);
            HomeLevel = Math.Max(1, roleSetting.HomeLevel);
            XunXianTimes = Math.Max(0, roleSetting.XunXianTimes);
            // When IsNextVersion is true, the saved list is replaced with ids 1 to 10. The next
            // SaveData writes that list back into the record.
            GodFriends = ConfigManager.AppInfoConfig.IsNextVersion()? new List<int>()
            {
                1,
                2,
                3,
                4,
                5,
                6,
                7,
                8,
                9,
                10
            }:roleSetting.GodFriends;
            FirstRedPacketIsGet = roleSetting.FirstRedPacketIsGet;
            LastTimeTurntable = roleSetting.LastTimeTurntable;
            PromotePopupId = roleSetting.PromotePopupId;
            HasRandomReward = roleSetting.HasRandomReward;
            RandomRewardItemId = roleSetting.RandomRewardItemId;
            // A stored value of 0 or less, as in a new record, is replaced by the current
            // ServerTime. Time since the last interstitial then counts from this load.
            LastShowInterstitialAdTime = roleSetting.LastShowInterstitialAdTime > 0 ? roleSetting.LastShowInterstitialAdTime : ManagerMediator.SystemTimeManager.ServerTime;
            // Both calls depend on fields read above: SetTiLiAndStartRecoverTime uses
            // RecoverTiLiEndTime, and InitTurntableTimes uses LastTimeTurntable.
            SetTiLiAndStartRecoverTime();
            InitTurntableTimes();
        }
        public void SaveData()
        {
            // Writes the fields back into the role record and then saves the whole record. TiLi
            // itself is not written; RecoverTiLiEndTime is enough to rebuild it in LoadData.
            UnitySDKManager.Instance.GameRecord.Role.Gold = Gold;
            UnitySDKManager.Instance.GameRecord.Role.HintCount = HintCount;
            UnitySDKManager.Instance.GameRecord.Role.DeblockingCount = DeblockingCount;
            UnitySDKManager.Instance.GameRecord.Role.Level = Level;
            UnitySDKManager.Instance.GameRecord.Role.RandomLevel = RandomLevel;
            UnitySDKManager.Instance.GameRecord.Role.RecoverTiLiEndTime = RecoverTiLiEndTime;
            UnitySDKManager.Instance.GameRecord.Role.LastLevelIsPass = LastLevelIsPass;
            UnitySDKManager.Instance.GameRecord.Role.RoleLevel = RoleLevel;
            UnitySDKManager.Instance.GameRecord.Role.HomeLevel = HomeLevel;
            UnitySDKManager.Instance.GameRecord.Role.XunXianTimes = XunXianTimes;
            UnitySDKManager.Instance.GameRecord.Role.GodFriends = GodFriends;
            UnitySDKManager.Instance.GameRecord.Role.FirstRedPacketIsGet = FirstRedPacketIsGet;
            // Stamps the current ServerTime instead of the LastTimeTurntable field. Every save
            // marks the turntable as checked today, which makes the next InitTurntableTimes on the
            // same day keep the saved remaining count.
            UnitySDKManager.Instance.GameRecord.Role.LastTimeTurntable = ManagerMediator.SystemTimeManager.ServerTime;
            UnitySDKManager.Instance.GameRecord.Role.RemainTimesTurntable = RemainTimesTurntable;
            UnitySDKManager.Instance.GameRecord.Role.PromotePopupId = PromotePopupId;
            UnitySDKManager.Instance.GameRecord.Role.HasRandomReward = HasRandomReward;
            UnitySDKManager.Instance.GameRecord.Role.RandomRewardItemId = RandomRewardItemId;
            UnitySDKManager.Instance.GameRecord.Role.LastShowInterstitialAdTime = LastShowInterstitialAdTime;
            // Save persists the whole record, so fields set directly on Role elsewhere, such as
            // the sign and online values, are saved by this call too.
            UnitySDKManager.Instance.GameRecord.Save();
        }


        /// <summary>
        /// 获取插屏图片已展示次数
        /// </summary>
        /// <returns></returns>
        public int GetShowInterstitialPicCount()
        {
            // Returns the stored count. If the key is missing, it writes 0 first so later reads
            // find it. The -1 default of GetInt is only reached if the key is gone despite
            // HasPref.
            if (Singleton<PlayerPrefsSystem>.Instance.HasPref("showInterisePicCount"))
            {
                showInterstitialPicCount = Singleton<PlayerPrefsSystem>.Instance.GetInt("showInterisePicCount", -1);
            }
            else
            {
                showInterstitialPicCount = 0;
                Singleton<PlayerPrefsSystem>.Instance.SetInt("showInterisePicCount", showInterstitialPicCount);
            }
            return showInterstitialPicCount;
        }

        /// <summary>
        /// 增加插屏图片已展示次数
        /// </summary>
        public void AddShowInterstitialPicCount()
        {
            // Reads through the getter so a missing key is first created as 0, then stores count +
            // 1: 2 becomes 3. The cached field is not updated here; it changes on the next get.
            int _showInterstitialPicCount = GetShowInterstitialPicCount();
            _showInterstitialPicCount = _showInterstitialPicCount + 1;
            Singleton<PlayerPrefsSystem>.Instance.SetInt("showInterisePicCount", _showInterstitialPicCount);
        }

        public void ReSetShowInterstitialPicCount()
        {
            // Sets the stored count back to 0 without touching the cached field.
            Singleton<PlayerPrefsSystem>.Instance.SetInt("showInterisePicCount", 0);
        }


        #region 登录用户信息




        /// <summary>
        /// 获取玩家ID
        /// </summary>
        /// <returns></returns>
        public string GetPlayerID()
        {
            // Same pattern for every login value below: read the stored string if the key exists,
            // otherwise store and return an empty string, so callers get "" and never null for a
            // missing key.
            if(Singleton<PlayerPrefsSystem>.Instance.HasPref("playerID"))
            {
                playerID = Singleton<PlayerPrefsSystem>.Instance.GetString("playerID", "");
            }
            else
            {
                playerID = "";
                Singleton<PlayerPrefsSystem>.Instance.SetString("playerID", playerID);
            }
            return playerID;
        }

        /// <summary>
        /// 存储玩家ID
        /// </summary>
        /// <param name="_playerID"></param>
        public  void SetPlayerID(string _playerID)
        {
            // Writes only to the player-prefs store. The cached playerID field changes on the next
            // GetPlayerID.
            Singleton<PlayerPrefsSystem>.Instance.SetString("playerID", _playerID);

        }

        /// <summary>
        /// 获取OpenId
        /// </summary>
        /// <returns></returns>
        public string GetOpenId()
        {

            // Missing key: stores and returns "".
            if (Singleton<PlayerPrefsSystem>.Instance.HasPref("openId"))
            {
                openId = Singleton<PlayerPrefsSystem>.Instance.GetString("openId", "");
            }
            else
            {
                openId = "";
                Singleton<PlayerPrefsSystem>.Instance.SetString("openId", openId);
            }
            return openId;
        }
        /// <summary>
        /// 存储OpenId
        /// </summary>
        /// <param name="_openId"></param>
        public  void SetOpenId(string _openId)
        {
            // Store-only write, read back by GetOpenId.
            Singleton<PlayerPrefsSystem>.Instance.SetString("openId", _openId);
        }

        /// <summary>
        /// AccessToken
        /// </summary>
        /// <returns></returns>
        public string GetAccessToken()
        {

            // The token is kept as a plain player-prefs string under "accessToken". A missing key
            // gives "".
            if (Singleton<PlayerPrefsSystem>.Instance.HasPref("accessToken"))
            {
                accessToken = Singleton<PlayerPrefsSystem>.Instance.GetString("accessToken", "");
            }
            else
            {
                accessToken = "";
                Singleton<PlayerPrefsSystem>.Instance.SetString("accessToken", accessToken);
            }
            return accessToken;
        }
        /// <summary>
        /// Store-only write, read back by GetAccessToken.
        /// </summary>
        public  void SetAccessToken(string _accessToken)
        {
            Singleton<PlayerPrefsSystem>.Instance.SetString("accessToken", _accessToken);
        }
        /// <summary>
        /// 玩家头像
        /// </summary>
        /// <returns></returns>
        public  string GetAvatar()
        {
            // Missing key: stores and returns "".
            if (Singleton<PlayerPrefsSystem>.Instance.HasPref("avatar"))
            {
                avatar = Singleton<PlayerPrefsSystem>.Instance.GetString("avatar", "");
            }
            else
            {

                avatar = "";
                Singleton<PlayerPrefsSystem>.Instance.SetString("avatar", avatar);
            }
            return avatar;
        }
        /// <summary>
        /// Store-only write, read back by GetAvatar.
        /// </summary>
        public  void SetAvatar(string _avatar)
        {
            Singleton<PlayerPrefsSystem>.Instance.SetString("avatar", _avatar);
        }
        /// <summary>
        /// 玩家名称
        /// </summary>
        /// <returns></returns>
        public string GetNickName()
        {
            // Missing key: stores and returns "".
            if (Singleton<PlayerPrefsSystem>.Instance.HasPref("nickName"))
            {
                nickName = Singleton<PlayerPrefsSystem>.Instance.GetString("nickName", "");
            }
            else
            {
                nickName = "";
                Singleton<PlayerPrefsSystem>.Instance.SetString("nickName", nickName);
            }
            return nickName;
        }
        /// <summary>
        /// Store-only write, read back by GetNickName.
        /// </summary>
        public void SetNickName(string _nickName)
        {
            Singleton<PlayerPrefsSystem>.Instance.SetString("nickName", _nickName);
        }





        #endregion
        public void InitTurntableTimes()
        {
            // A last turntable time that is not today restarts the count at the daily maximum.
            // Otherwise the remaining count saved in the record is kept.
            if (!ManagerMediator.SystemTimeManager.IsToday(LastTimeTurntable))
            {
                RemainTimesTurntable = ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTimesTurntableEveryDay;
            }
            else
            {
                RemainTimesTurntable = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RemainTimesTurntable;
            }
            // Stamped after the check so the comparison uses the previous time. SaveData stamps it
            // again on every save.
            LastTimeTurntable = ManagerMediator.SystemTimeManager.ServerTime;
        }
        public void SetTiLi(int changeCount)
        {          
            // A spend is ignored while the last level is not marked passed, so after one spend
            // further spends do nothing until LastLevelIsPass is set true again. Gains always go
            // through.
            if(!LastLevelIsPass && changeCount < 0)
            {
                return;
            }
            // Only the upper bound is applied. For example, with max 5, TiLi 4 and +3, TiLi
            // becomes 5.
            TiLi = Math.Min(TiLi + changeCount, MaxTiLiCount);
            // A spend counts toward ConsumePhysicPower, which feeds CheckRandomReward, and clears
            // LastLevelIsPass.
            if(changeCount < 0)
            {
                ConsumePhysicPower++;
                LastLevelIsPass = false;
            }  
           
            // At or above the maximum there is nothing to recover, so the end time is cleared to
            // 0.
            if (TiLi >= MaxTiLiCount)
            {
                RecoverTiLiEndTime = 0;
            }
            else if (RecoverTiLiEndTime > 0)
            {
                // Moves the running end time by the change. Each point gained brings it earlier by
                // one recovery time, and each point spent pushes it later. For example, with 300
                // per point, a change of -1 adds 300000.
                long recoverTiLiEndTime = RecoverTiLiEndTime - changeCount * EveryoneTiLiRecoverTime * 1000L;
                // Caps the end time at now plus the full time for the missing points. For example,
                // max 5, TiLi 3 and 300 per point gives now + 600000, so gains never leave the end
                // time beyond what the missing points need.
                long maxEndTime = ManagerMediator.SystemTimeManager.ServerTime + (MaxTiLiCount - TiLi) * EveryoneTiLiRecoverTime * 1000L;
                if (recoverTiLiEndTime > maxEndTime)
                {
                    recoverTiLiEndTime = maxEndTime;
                }
                RecoverTiLiEndTime = recoverTiLiEndTime;                
            }
            else
            {
                // No recovery was running (end time 0) but TiLi is now below the maximum, so
                // recovery starts from now for all missing points.
                RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime + (MaxTiLiCount - TiLi) * EveryoneTiLiRecoverTime * 1000L;
            }
            // The three views showing TiLi are refreshed before the save.
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();

            SaveData();
        }

        public void SetTiLiAndStartRecoverTime()
        {
            // More than 1000 ServerTime units left means recovery is still in progress. TiLi
            // becomes the maximum minus the points still to recover, rounded up.
            if (RecoverTiLiEndTime - ManagerMediator.SystemTimeManager.ServerTime > 1000L)
            {
                // For example, with 650 left and 300 per point, 650 / 300 = 2.17 rounds up to 3,
                // so TiLi is max - 3. The partly recovered point is not counted yet.
                int recoverCount = (int)Math.Ceiling((float)RemainRecoverTiLiTime / EveryoneTiLiRecoverTime);
                TiLi = MaxTiLiCount - recoverCount;
                // A recoverCount of 0 or less, as when little time is left, would put TiLi at or
                // above the maximum. The value is pinned there and recovery stops.
                if (TiLi >= MaxTiLiCount)
                {
                    TiLi = MaxTiLiCount;
                    RecoverTiLiEndTime = 0;
                }
            }
            else
            {
                // The end time has passed, or is within 1000 units, or was 0, so TiLi is full.
                TiLi = MaxTiLiCount;
                RecoverTiLiEndTime = 0;
            }
        }
        #endregion

        /// <summary>
        /// Loads the level to play. The action runs once its data is in CurrentIdiomData, either at
        /// once when cached or later in the download callback.
        /// </summary>
        public void CurrentLevel(Action action)
        {
            // Beyond MaxLevelCount, play comes from RandomLevel. A null action also rerolls
            // RandomLevel after starting the load, and the new RandomLevel is preloaded if it is
            // not cached.
            if (Level > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount)
            {
                SetIdiomDataByLevel(DataLevel, action);
                if (action == null)
                {
                    RandomLevel = GetRandomLevel();
                }
                SaveData();
                if (!IdiomDatas.ContainsKey(RandomLevel))
                {
                    PreloadIdiomData(RandomLevel);
                }
            }
            else
            {
                // Within the numbered levels, Level + 1 starts downloading first so the next level
                // is usually cached when reached. The current level is then set with the action.
                if (!IdiomDatas.ContainsKey(Level + 1))
                {
                    PreloadIdiomData(Level + 1);
                }
                SetIdiomDataByLevel(DataLevel, action);
                SaveData();
            }
        }

        public int GetRandomLevel()
        {
            // UnityEngine.Random.Range with ints excludes the upper bound, so the pick lies from
            // 100 to MaxLevelCount - 1. The loop rerolls until it differs from the current
            // RandomLevel.
            int randomLevel = UnityEngine.Random.Range(100, ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount);
            while (randomLevel == RandomLevel)
            {
                randomLevel = UnityEngine.Random.Range(100, ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount);
            }
            RandomLevel = randomLevel;
            return RandomLevel;
        }

        public void PreloadIdiomData(int level)
        {
            // With a null action, CurrentIdiomData is left alone. The call only fills IdiomDatas
            // and requests the level explanation.
            SetIdiomDataByLevel(level, null);
        }

        public void SetIdiomDataByLevel(int level, Action action)
        {
            // Cached levels are served synchronously: with an action, CurrentIdiomData is set and
            // the action runs before this method returns.
            if (IdiomDatas.ContainsKey(level))
            {
                if (action != null)
                {
                    CurrentIdiomData = IdiomDatas[level];
                    action();
                }
                SetIdiomExplain(level);
            }
            else
            {
                // Levels are grouped into numbered files. For example, with 100 levels per file,
                // levels 1 to 100 give file 1 and level 250 gives (249 / 100) + 1 = 3.
                int dataFileIndex = (level - 1) / ManagerMediator.ConfigManager.IdiomConstantsConfig.EachFileLevelCount + 1;
                string fileName = string.Format(PathUtils.IdiomCDNFilePath, dataFileIndex);
                ManagerMediator.HttpManager.DownloadFile(fileName, (str) =>
                {
                    // The downloaded text is decrypted before JSON parsing, and every level in the
                    // file is added to the cache, not just the one asked for.
                    IdiomLevelData idioms = JsonUtility.FromJson<IdiomLevelData>(EncryptDecipherTool_Decrypt.OnDecrypt(str));
                    for (int i = 0; i < idioms.IdiomDatas.Count; i++)
                    {
                        // An existing key is kept and the duplicate is logged. Two overlapping
                        // requests for levels in the same file download it twice, and the second
                        // response logs each of its levels here.
                        if (IdiomDatas.ContainsKey(idioms.IdiomDatas[i].Level))
                        {
                            LogManager.LogError("IdiomDatas already exist key: ", idioms.IdiomDatas[i].Level);
                        }
                        else
                        {
                            // Init runs on each new entry before it is added, so cached entries
                            // are always initialized.
                            idioms.IdiomDatas[i].Init();
                            IdiomDatas.Add(idioms.IdiomDatas[i].Level, idioms.IdiomDatas[i]);
                        }
                    }
                    // A file that does not contain the requested level only logs an error: the
                    // action does not run and CurrentIdiomData keeps its previous value.
                    if (!IdiomDatas.ContainsKey(level))
                    {
                        LogManager.LogError("IdiomDatas don`t Level : ", level);
                    }
                    else
                    {
                     if (action != null)
                     {
                         CurrentIdiomData = IdiomDatas[level];
                         action();
                     }
                     SetIdiomExplain(level);
                 }
                });
            }
        }

        /// <summary>
        /// Requests the explanation data for a level that is already cached, once per level. A
        /// non-null IdiomExplainLevelData stops repeat downloads after the first response arrives.
        /// </summary>
        public void SetIdiomExplain(int level)
        {
            if (!IdiomDatas.ContainsKey(level))
            {
                return;
            }
            if (IdiomDatas[level].IdiomExplainLevelData != null)
            {
                return;
            }
            string fileName = string.Format(PathUtils.IdiomExplainCDNFilePath, level);
            ManagerMediator.HttpManager.DownloadFile(fileName, (str) =>
            {
               
                // The entry is looked up again when the download finishes. It was present when the
                // request started, and the shown code never removes entries.
                IdiomDatas[level].IdiomExplainLevelData = JsonUtility.FromJson<IdiomExplainLevelData>(EncryptDecipherTool_Decrypt.OnDecrypt(str));
            });
        }
        /// <summary>
        /// Converts grid coordinates to a grid-cell index, row by row. For example, with side 9,
        /// (2, 3) gives 2 + 3 * 9 = 29. This differs from the IdiomWords list positions returned by
        /// GetIdiomWordIndexByCoordinate.
        /// </summary>
        public int CoordinateToIndex(int x, int y)
        {
            return x + y * WordMaxLengthOfSide;
        }
        /// <summary>
        /// Splits a grid-cell index back into column and row, using the answer tray's own side
        /// length when isAnswar is set. For example, side 9 and index 29 give x 2, y 3.
        /// </summary>
        public void SetIdiomWordPosition(RectTransform go, int index, bool isAnswar = false)
        {
            int x, y;
            if (isAnswar)
            {
                x = index % ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarMaxLengthOfSide;
                y = index / ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarMaxLengthOfSide;
            }
            else
            {
                x = index % WordMaxLengthOfSide;
                y = index / WordMaxLengthOfSide;
            }
            SetIdiomWordPosition(go, x, y, isAnswar);

        }
        /// <summary>
        /// Rows run downward, so y is negated. For example, with WordSize 80 and WordInterval 10,
        /// cell (2, 3) sits at (180, -270). The answer tray uses its own size and interval
        /// constants.
        /// </summary>
        public void SetIdiomWordPosition(RectTransform go, int x, int y, bool isAnswar)
        {
            if (isAnswar)
            {
                int wordSize = ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarSize + ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarInterval;
                go.localPosition = new Vector3(x * wordSize, -y * wordSize);
            }
            else
            {
                go.localPosition = new Vector3(x * (WordSize + WordInterval), -y * (WordSize + WordInterval));
            }
        }

        /// <summary>
        /// Returns the IdiomWords positions of the complete idiom through a word along a row or
        /// column, or null. The given position comes first, then cells toward the start nearest
        /// first, then cells toward the end.
        /// </summary>
        public List<int> GetIdiomIndexs(int index, bool isHorizontal)
        {
            IdiomWord idiomWordData = CurrentIdiomData.GetIdiomWord(index);
            if (idiomWordData == null)
            {
                return null;
            }
            List<int> idiomIndexs = new List<int>();
            idiomIndexs.Add(index);
            int indexX = idiomWordData.X;
            int indexY = idiomWordData.Y;
            if (isHorizontal)
            {
                if (indexX > 0)
                {
                    // Walks back from the cell before x and stops at the first empty cell. The
                    // lower limit keeps j at or above 0, so GetIdiomWordIndexByCoordinate never
                    // logs an out-of-range error here.
                    for (int i = Math.Max(0, indexX - IdiomWordCount - 1), j = indexX - 1; j >= i; j--)
                    {
                        int ind = GetIdiomWordIndexByCoordinate(j, indexY);
                        if (ind == -1)
                        {
                            break;
                        }
                        idiomIndexs.Add(ind);
                    }
                }

                // Only looks forward when the backward walk has not already filled a full idiom.
                // The upper limit keeps j within WordMaxLengthOfSide - 1.
                if (idiomIndexs.Count < IdiomWordCount)
                {
                    for (int i = Math.Min(WordMaxLengthOfSide - 1, indexX + IdiomWordCount - 1), j = indexX + 1; j <= i; j++)
                    {
                        int ind = GetIdiomWordIndexByCoordinate(j, indexY);
                        if (ind == -1)
                        {
                            break;
                        }
                        idiomIndexs.Add(ind);
                    }
                }
            }
            else
            {
                if (indexY > 0)
                {
                    for (int i = Math.Max(0, indexY - IdiomWordCount - 1), j = indexY - 1; j >= i; j--)
                    {
                        int ind = GetIdiomWordIndexByCoordinate(indexX, j);
                        if (ind == -1)
                        {
                            break;
                        }
                        idiomIndexs.Add(ind);
                    }
                }

                if (idiomIndexs.Count < IdiomWordCount)
                {
                    for (int i = Math.Min(WordMaxLengthOfSide - 1, indexY + IdiomWordCount - 1), j = indexY + 1; j <= i; j++)
                    {
                        int ind = GetIdiomWordIndexByCoordinate(indexX, j);
                        if (ind == -1)
                        {
                            break;
                        }
                        idiomIndexs.Add(ind);
                    }
                }
            }
            // Requires an exact count. For example, with IdiomWordCount 4, a run of 3 or of 5
            // contiguous words both return null, so callers get null for incomplete or overlong
            // runs.
            if (idiomIndexs.Count != IdiomWordCount)
            {
                return null;
            }
            return idiomIndexs;

        }

        /// <summary>
        /// True when any listed word is unfinished, is a barrier and does not ignore barriers.
        /// Finished barrier words do not block. A null list logs an error and counts as no barrier.
        /// </summary>
        public bool IsExistBarrier(List<int> indexs)
        {
            if (indexs == null)
            {
                LogManager.LogError("indexs == null");
                return false;
            }
            for (int i = 0; i < indexs.Count; i++)
            {
                IdiomWord wordData = CurrentIdiomData.GetIdiomWord(indexs[i]);
                if (wordData == null)
                {
                    continue;
                }
                if (!wordData.IsDone && CurrentIdiomData.IsBarrier(indexs[i]) && !wordData.IsIgnoreBarrier)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// First tries the answer nearest each given word through GetFirstAnswerIndex, taking the
        /// first hit in list order. If the list is null or gives nothing, it searches all answers.
        /// Returns -1 when nothing qualifies.
        /// </summary>
        public int GetNextAnswerIndex(List<int> indexs)
        {
            int resultIndex = -1;
            if (indexs != null)
            {
                for (int i = 0; i < indexs.Count; i++)
                {
                    // This indexes IdiomWords directly, so every value in indexs must be a valid
                    // list position.
                    IdiomWord wordData = CurrentIdiomData.IdiomWords[indexs[i]];
                    resultIndex = GetFirstAnswerIndex(wordData.X, wordData.Y);
                    if (resultIndex != -1)
                    {
                        break;
                    }
                }
            }
            if (indexs == null || resultIndex == -1)
            {
                int minOffsetX = WordMaxLengthOfSide;
                int minOffsetY = WordMaxLengthOfSide;
                // Fallback search over all answers. It skips words that are missing, finished, or
                // unignored barriers, and words with no open idiom in either direction.
                for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
                {
                    int ind = CurrentIdiomData.Answers[i];
                    IdiomWord wordData = CurrentIdiomData.GetIdiomWord(ind);
                    if (wordData == null)
                    {
                        continue;
                    }
                    if (wordData.IsDone)
                    {
                        continue;
                    }
                    if (CurrentIdiomData.IsBarrier(ind) && !wordData.IsIgnoreBarrier)
                    {
                        continue;
                    }
                    // Both flags start true, so a direction whose GetIdiomIndexs returns null,
                    // meaning no full idiom, counts as blocked. Only a full idiom line with no
                    // live barrier makes a word reachable.
                    bool isExistBarrierAtHorizontal = true;
                    bool isExistBarrierAtVertical = true;
                    List<int> idiomHorizontalIndexs = GetIdiomIndexs(ind, true);
                    List<int> idiomVerticalIndexs = GetIdiomIndexs(ind, false);
                    if (idiomHorizontalIndexs != null)
                    {
                        isExistBarrierAtHorizontal = IsExistBarrier(idiomHorizontalIndexs);
                    }
                    if (idiomVerticalIndexs != null)
                    {
                        isExistBarrierAtVertical = IsExistBarrier(idiomVerticalIndexs);
                    }
                    if (isExistBarrierAtHorizontal && isExistBarrierAtVertical)
                    {
                        continue;
                    }
                    // The first reachable word is taken through the sentinel check, even when it
                    // is a sign word. A later word replaces it only if its X + Y is strictly
                    // smaller and it is not a sign word. For example, (3, 1) with sum 4 is
                    // replaced by (0, 2) with sum 2.
                    if (minOffsetX == WordMaxLengthOfSide || ((wordData.X + wordData.Y < minOffsetX + minOffsetY) && !wordData.IsSignWord))
                    {
                        minOffsetX = wordData.X;
                        minOffsetY = wordData.Y;
                        resultIndex = ind;
                    }
                }
            }
            return resultIndex;
        }
        /// <summary>
        /// Finds an answer word next to (x, y) along its row and its column, stopping at empty
        /// cells. A live barrier on a side discards that side's result. Returns a list position, or
        /// -1.
        /// </summary>
        public int GetFirstAnswerIndex(int x, int y)
        {
            int resultOfHorizontal = -1;
            bool isExistBarrier = false;

            if (x > 0)
            {
                // Walking leftward, each non-sign answer overwrites the result, so the leftmost
                // answer before a gap wins. This side does not check IsDone.
                for (int i = Math.Max(0, x - IdiomWordCount - 1), j = x - 1; j >= i; j--)
                {
                    int ind = GetIdiomWordIndexByCoordinate(j, y);
                    if (ind == -1)
                    {
                        break;
                    }
                    IdiomWord wordData = CurrentIdiomData.IdiomWords[ind];
                    if (CurrentIdiomData.IsBarrier(ind) && !wordData.IsIgnoreBarrier)
                    {
                        isExistBarrier = true;
                        break;
                    }
                    if (CurrentIdiomData.IsAnswer(ind) && !wordData.IsSignWord)
                    {
                        resultOfHorizontal = ind;
                    }
                }
                if (isExistBarrier)
                {
                    resultOfHorizontal = -1;
                }
            }
            // The rightward scan runs only if the left side found nothing and hit no barrier. Here
            // the nearest answer that is not a sign word and not finished is kept.
            if (!isExistBarrier && resultOfHorizontal == -1)
            {


                for (int i = Math.Min(WordMaxLengthOfSide - 1, x + IdiomWordCount - 1), j = x + 1; j <= i; j++)
                {
                    int ind = GetIdiomWordIndexByCoordinate(j, y);
                    if (ind == -1)
                    {
                        break;
                    }
                    IdiomWord wordData = CurrentIdiomData.IdiomWords[ind];
                    if (CurrentIdiomData.IsBarrier(ind) && !wordData.IsIgnoreBarrier)
                    {
                        isExistBarrier = true;
                        break;
                    }
                    if (!wordData.IsSignWord && CurrentIdiomData.IsAnswer(ind) && !wordData.IsDone && resultOfHorizontal == -1)
                    {
                        resultOfHorizontal = ind;
                    }
                }
                if (isExistBarrier)
                {
                    resultOfHorizontal = -1;
                }
            }
            int resultOfVertical = -1;
            // The barrier flag is reset so the vertical search is judged apart from the horizontal
            // one.
            isExistBarrier = false;
            if (y > 0 && resultOfVertical == -1)
            {

                for (int i = Math.Max(0, y - IdiomWordCount - 1), j = y - 1; j >= i; j--)
                {
                    int ind = GetIdiomWordIndexByCoordinate(x, j);
                    if (ind == -1)
                    {
                        break;
                    }
                    IdiomWord wordData = CurrentIdiomData.IdiomWords[ind];
                    if (CurrentIdiomData.IsBarrier(ind) && !wordData.IsIgnoreBarrier)
                    {
                        isExistBarrier = true;
                        break;
                    }
                    if (CurrentIdiomData.IsAnswer(ind) && !wordData.IsSignWord)
                    {
                        resultOfVertical = ind;
                    }
                }
                if (isExistBarrier)
                {
                    resultOfVertical = -1;
                }
            }
            if (!isExistBarrier && resultOfVertical == -1)
            {
                for (int i = Math.Min(WordMaxLengthOfSide - 1, y + IdiomWordCount - 1), j = y + 1; j <= i; j++)
                {
                    int ind = GetIdiomWordIndexByCoordinate(x, j);
                    if (ind == -1)
                    {
                        break;
                    }
                    IdiomWord wordData = CurrentIdiomData.IdiomWords[ind];
                    if (CurrentIdiomData.IsBarrier(ind) && !wordData.IsIgnoreBarrier)
                    {
                        isExistBarrier = true;
                        break;
                    }
                    if (!wordData.IsSignWord && CurrentIdiomData.IsAnswer(ind) && !wordData.IsDone && resultOfVertical == -1)
                    {
                        resultOfVertical = ind;
                    }
                }
                if (isExistBarrier)
                {
                    resultOfVertical = -1;
                }
            }

            // With both directions found, the vertical answer wins when the horizontal one is at
            // or left of x and the vertical one is at or below y. For example, at (3, 2) with
            // horizontal (1, 2) and vertical (3, 4), the vertical one is returned.
            if (resultOfVertical != -1 && resultOfHorizontal != -1)
            {
                if (CurrentIdiomData.IdiomWords[resultOfHorizontal].X <= x && CurrentIdiomData.IdiomWords[resultOfVertical].Y >= y)
                {
                    return resultOfVertical;
                }
                else
                {
                    return resultOfHorizontal;
                }
            }
            else if (resultOfHorizontal == -1)
            {
                return resultOfVertical;
            }
            else
            {
                return resultOfHorizontal;
            }
        }

        /// <summary>
        /// Out-of-grid coordinates log an error and return -1. Otherwise this is a linear search of
        /// IdiomWords returning the first matching position, or -1 for an empty cell. Each call
        /// costs one pass over all words.
        /// </summary>
        public int GetIdiomWordIndexByCoordinate(int x, int y)
        {
            if (x < 0 || x >= WordMaxLengthOfSide || y < 0 || y >= WordMaxLengthOfSide)
            {
                LogManager.LogErrorFormat("Coordinate out rang: x:{0} y:{1}", x, y);
                return -1;
            }
            for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
            {
                if (CurrentIdiomData.IdiomWords[i].X == x && CurrentIdiomData.IdiomWords[i].Y == y)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// For each listed word, takes its full idiom in the given direction and collects the
        /// unignored barrier positions in it, whether finished or not. Two words in the same idiom
        /// add the same positions twice.
        /// </summary>
        public List<int> GetClearBarrierIndexs(List<int> indexs, bool isHorizontal)
        {
            List<int> resultIndexs = new List<int>();
            for (int i = 0; i < indexs.Count; i++)
            {
                List<int> idiomIndexs = GetIdiomIndexs(indexs[i], isHorizontal);
                if (idiomIndexs != null)
                {
                    for (int j = 0; j < idiomIndexs.Count; j++)
                    {
                        IdiomWord wordData = CurrentIdiomData.GetIdiomWord(idiomIndexs[j]);
                        if (wordData == null)
                        {
                            continue;
                        }
                        if (CurrentIdiomData.IsBarrier(idiomIndexs[j]) && !wordData.IsIgnoreBarrier)
                        {
                            resultIndexs.Add(idiomIndexs[j]);
                        }
                    }
                }
            }
            return resultIndexs;
        }
        /// <summary>
        /// Starts from a new IdiomState and only ever clears IsDone and IsRight, so IdiomState's
        /// defaults are the result when no cell clears them. Every index must resolve to a word, as
        /// wordData is used without a null check.
        /// </summary>
        public IdiomState GetIdiomState(List<int> indexs)
        {
            IdiomState state = new IdiomState();
            for (int j = 0; j < indexs.Count; j++)
            {
                IdiomWord wordData = CurrentIdiomData.GetIdiomWord(indexs[j]);
                // The first live barrier clears both flags and ends the scan.
                if (CurrentIdiomData.IsBarrier(indexs[j]) && !wordData.IsIgnoreBarrier)
                {
                    state.IsDone = false;
                    state.IsRight = false;
                    break;
                }
                // An unfinished answer clears IsDone unless it is a sign word, and clears IsRight
                // if it is not marked right.
                if (CurrentIdiomData.IsAnswer(indexs[j]) && !wordData.IsDone)
                {
                    if (!wordData.IsSignWord)
                    {
                        state.IsDone = false;
                    }
                    if (!wordData.IsRight)
                    {
                        state.IsRight = false;
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// Weighted pick over the turntable table that returns a zero-based index, TemplateId - 1.
        /// The loop condition converts it back with index + 1 and retries until a row with positive
        /// weight is chosen.
        /// </summary>
        public int GetTurntableIndex()
        {
            int index = -1;
            while (index == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1).Weight <= 0)
            {
                // Draws from 0 to WeightTotle - 1 and takes the first positive-weight row whose
                // running sum passes the draw. For example, weights 10, 0, 30 and draw 25: 10
                // fails, the 0 row is skipped, 40 > 25 picks template 3, which is index 2.
                int random = UnityEngine.Random.Range(0, TableTemplateZhuanPan.WeightTotle);
                int weight = 0;
                bool isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>((TableTemplateZhuanPan tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    weight += tableRow.Weight;
                    if (!isDone && weight > random)
                    {
                        index = tableRow.TemplateId - 1;
                        isDone = true;
                    }
                });
            }
            return index;
        }
        #region god friends

        /// <summary>
        /// Candidates are god friend rows the player does not own and whose "_JianYing" sprite
        /// exists, as checked by IsKaiFangIdiomXianYou.
        /// </summary>
        public List<int> CanChouXianYouTemplateIds()
        {
            List<int> ids = new List<int>();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateGodFriends>((TableTemplateGodFriends tableRow) =>
            {
                if (GodFriends.Contains(tableRow.TemplateId))
                {
                    return;
                }
                if (!IsKaiFangIdiomXianYou(tableRow.Type, tableRow.RenWu))
                {
                    return;
                }
                ids.Add(tableRow.TemplateId);
            });
            return ids;
        }

        /// <summary>
        /// Both paths add one to XunXianTimes without saving it. While XunXianTimes is below 3 and
        /// a candidate exists, the XianYouItemId row is returned directly: the last such row in
        /// table order, or -1 if none exists.
        /// </summary>
        public int GetChouXianYouTemplateId()
        {
            bool isCanChouXianYou = CanChouXianYouTemplateIds().Count > 0;
            int id = -1;
            if (XunXianTimes < 3 & isCanChouXianYou)
            {
                XunXianTimes++;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>((TableTemplateChouXianYou tableRow) =>
                {
                    if (tableRow.ItemId == XianYouItemId)
                    {
                        id = tableRow.TemplateId;
                    }
                });
                return id;
            }
            XunXianTimes++;
            // Total weight over rows with positive weight, leaving out XianYouItemId rows when no
            // god friend can be drawn. The draw below uses the same filter, so the draw range
            // matches the rows that can win.
            int weightTotle = 0;
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>((TableTemplateChouXianYou tableRow) =>
            {
                if (tableRow.Weight <= 0)
                {
                    return;
                }
                if (tableRow.ItemId == XianYouItemId && !isCanChouXianYou)
                {
                    return;
                }
                weightTotle += tableRow.Weight;
            });
            while (id == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateChouXianYou>(id).Weight <= 0)
            {
                // Same running-sum pick as the turntable, but it returns TemplateId as is. For
                // example, weights A 50, B 30 (XianYou, excluded), C 20: the total is 70, and a
                // draw of 60 skips B and picks C at 70.
                int random = UnityEngine.Random.Range(0, weightTotle);
                int weight = 0;
                bool isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>((TableTemplateChouXianYou tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    if (tableRow.ItemId == XianYouItemId && !isCanChouXianYou)
                    {
                        return;
                    }
                    weight += tableRow.Weight;
                    if (!isDone && weight > random)
                    {
                        id = tableRow.TemplateId;
                        isDone = true;
                    }
                });
            }
            return id;
        }

        /// <summary>
        /// Uniform pick among the god friend candidates. When there are none, it logs and returns
        /// -1.
        /// </summary>
        public int GetGodFriendId()
        {
            List<int> chouTemplateIds = CanChouXianYouTemplateIds();
            if (chouTemplateIds.Count <= 0)
            {
                LogManager.LogError("canChouXianYouTemplateIds.Count <= 0");
                return -1;
            }
            int index = UnityEngine.Random.Range(0, chouTemplateIds.Count);
            return chouTemplateIds[index];
        }

        #endregion
        /// <summary>
        /// Adds a reward by item id: 1 Gold, 5 HintCount, 3 DeblockingCount, 4 TiLi through
        /// SetTiLi, XianYouItemId a god friend. Count is truncated, so 2.9 adds 2. Unknown ids
        /// change nothing but still save and refresh.
        /// </summary>
        public void AddItem(int id, float count, int templateId = -1)
        {
            switch (id)
            {
                case 1:
                    Gold += (int)count;
                    break;
                case 5:
                    HintCount += (int)count;
                    break;
                case 3:
                    DeblockingCount += (int)count;
                    break;
                case 4:
                    // SetTiLi applies its own cap, recovery timing, signals and save, so this path
                    // saves and refreshes twice.
                    SetTiLi((int)count);
                    break;
                case XianYouItemId:
                    // The template id must be positive and not already owned, which keeps
                    // GodFriends free of duplicates from this path.
                    if (templateId > 0 && !GodFriends.Contains(templateId))
                    {
                        GodFriends.Add(templateId);
                    }
                    break;
            }
            SaveData();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();
        }
        public void RedPackageInit()
        {
            // Red packets are skipped when IsNextVersion is true, when IsHaveADNoRed is set, or
            // when no manager instance exists.
            if(ConfigManager.AppInfoConfig.IsNextVersion() || IsHaveADNoRed)
            {
                return;
            }
            if (RedPacket.RedPacketManager.Instance == null)
            {
                return;
            }
            // All setters run before Init and Show. 10 is passed both as the wait-open trigger
            // interval and as Init's last argument, and the cash limit, name and red time come
            // from the SDK and app config.
            RedPacket.RedPacketManager.Instance.SetWaitOpenTriggerInterval(10);
            RedPacket.RedPacketManager.Instance.SetMaxCashLimit(IdiomSDKManager.GetRedValue());
            RedPacket.RedPacketManager.Instance.IsOpenLog(NativeCodeGlobalInterface.IsDebug());
            string _redName = IdiomSDKManager.GetRedPackageName();
            LogManager.LogWarning("RedName:" + _redName);
            RedPacket.RedPacketManager.Instance.SetFakerPackName(_redName);
            RedPacket.RedPacketManager.Instance.Init(new RedPacket.RedPacketListenerCustom(), ConfigManager.AppInfoConfig.GetAppRedTime(), 10);

            RedPacket.RedPacketManager.Instance.SetGetRedPacketTips(ManagerMediator.TextDict.GetString(Common.TextDictType.GetRedPacketCondition));

            RedPacket.RedPacketManager.Instance.Show();
        }

        /// <summary>
        /// Counts finished words in the current level. A level with every word finished, or with no
        /// words, returns without a check.
        /// </summary>
        public void CheckRedPackage()
        {
            if (RedPacket.RedPacketManager.Instance == null)
            {
                return;
            }
            int rightIdiom = 0;
            for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
            {
                if (CurrentIdiomData.IdiomWords[i].IsDone)
                {
                    rightIdiom++;
                }
            }
            if (CurrentIdiomData.IdiomWords.Count - rightIdiom <= 0)
            {
                return;
            }
            // && binds tighter than ||, so this reads (Level 1 with two or more finished) or
            // TotalRightIdiomCount at least 2. For example, Level 5 with a count of 1 does not
            // trigger; the counter resets only when it does.
            if (Level == 1 && rightIdiom >= 2 || TotalRightIdiomCount >= 2)
            {
                TotalRightIdiomCount = 0;
                RedPacket.RedPacketManager.Instance.CheckRedPacket();
            }
        }

        /// <summary>
        /// This and the next four methods have empty bodies, so calling them has no effect.
        /// </summary>
        public void RestartCheckRedPackageTime()
        {
        }

        public void StopCheckRedPackage()
        {
        }

        public void CheckRedPackageByTime()
        {
        }

        private void Request()
        {
        }

        public void OpenRedPacket()
        {
        }

        //按左上到右下的对角线分组返回格子索引，每组是X+Y相同的格子
        public List<List<int>> GetSortIndexsLeftUpToRightDown()
        {
            // Diagonal sums run from 0 to 2 * (side - 1); side 9 gives 17 sums. Empty diagonals
            // are left out, so a group's position in the result is not its X + Y. Cells within a
            // group keep IdiomWords order.
            List<List<int>> finishAnswers = new List<List<int>>();
            //排序格子到数组
            for (int i = 0, offset = (WordMaxLengthOfSide - 1) * 2; i <= offset; i++)
            {
                List<int> cell = new List<int>();
                for (int j = 0; j < CurrentIdiomData.IdiomWords.Count; j++)
                {
                    IdiomWord item = CurrentIdiomData.IdiomWords[j];
                    if (item.X + item.Y == i)
                    {
                        cell.Add(j);
                    }
                }
                if (cell.Count > 0)
                {
                    finishAnswers.Add(cell);
                }
            }
            return finishAnswers;
        }

        public TableTemplateRole GetNextLevelTemplateRole(int level)
        {
            TableTemplateRole templateRole = null;
            // The visitor stores a row whose FinishLevel is above level, and the second delegate
            // reports true once one is stored. The method returns null when no row's FinishLevel
            // exceeds level.
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRole>((TableTemplateRole tableRow) =>
            {
                if (tableRow.FinishLevel > level)
                {
                    templateRole = tableRow;
                }
            }, (TableTemplateRole tableRow) =>
            {
                return templateRole != null;
            });
            return templateRole;
        }

        #region yang cheng
        public string GetYangChengIconName(string yangCheng, string buWei, int level)
        {
            // For example, ("A", "B", 3) gives "Image_A_B_Lv3".
            return string.Format("Image_{0}_{1}_Lv{2}", yangCheng, buWei, level);
        }
        public void SetYangChengIcon(Image image, string yangCheng, string buWei, int level)
        {
            int _level = level;
            bool result = RSpriteLoader.SetSprite(image, GetYangChengIconName(yangCheng, buWei, level));
            // Retries with lower levels until a sprite is set: 5, then 4, 3, 2, 1, with any level
            // of 2 or less mapped to 1. A missing level 5 with an existing Lv4 shows Lv4.
            while (!result)
            {
                _level = _level <= 2 ? 1 : _level - 1;
                result = RSpriteLoader.SetSprite(image, GetYangChengIconName(yangCheng, buWei, _level));
            }
        }

        public void SetYangChengSpine(SkeletonGraphic spine, int level)
        {
            // For example, level 3 combines "Player", "Q3" and "Q3_SkeletonData". The null third
            // argument is passed on to the loader unchanged.
            string path = PathUtils.CombinePath("Player", "Q" + level, "Q" + level + "_SkeletonData");
            RSkeletonDataAssetLoader.SetSkeletonDataAsset(spine, path, null);
        }

        public void SetIdiomXianYouSpine(SkeletonGraphic spine, string name)
        {
            // Builds "DaXia", name and name + "_SkeletonData" into a skeleton path, the same
            // layout as SetYangChengSpine.
            string path = PathUtils.CombinePath("DaXia", name, name + "_SkeletonData");
            RSkeletonDataAssetLoader.SetSkeletonDataAsset(spine, path, null);
        }

        public void SetIdiomXianYouIcon(Image image, string type, string name, string buWei)
        {
            // No fallback here: SetSprite's result is ignored, so a missing sprite name leaves the
            // image as the loader leaves it.
            string spriteName = string.Format("Image_{0}_{1}_{2}", type, name, buWei);
            RSpriteLoader.SetSprite(image, spriteName);
        }
        #endregion



        public bool IsKaiFangIdiomXianYou(string type, string name)
        {
            // A god friend counts as available only if its "Image_{type}_{name}_JianYing" sprite
            // is in the sprite table. CanChouXianYouTemplateIds uses this as a filter.
            return TableTemplateSprite.IsExist(string.Format("Image_{0}_{1}_JianYing", type, name));
        }

        public TableTemplateRole GetYangChengTemplate()
        {
            Dictionary<int, TableTemplateRole> roleFinishLevelTemplates = TableTemplateRole.RoleFinishLevelTemplates;
            // Keys and values are copied into parallel lists. Enumerating the same unmodified
            // Dictionary gives Keys and Values in matching order, so position i pairs each finish
            // level with its template.
            List<int> finishLevelKeys = new List<int>(roleFinishLevelTemplates.Keys);
            List<TableTemplateRole> roleFinishLevelTemplates_Values = new List<TableTemplateRole>(roleFinishLevelTemplates.Values);

            for (int i = 0; i < finishLevelKeys.Count; i++)
            {
                // Returns the first template whose finish level is already passed and whose growth
                // target is unmet. ROLE compares RoleLevel, HOME compares HomeLevel and TANKE_CARD
                // compares XunXianTimes. At the first key not below Level, the method returns null
                // without checking later keys.
                if (Level > finishLevelKeys[i])
                {
                    TableTemplateRole templateRole = roleFinishLevelTemplates_Values[i];
                    if (templateRole.Type == IdiomYangChengType.ROLE && RoleLevel < templateRole.Level
                        || templateRole.Type == IdiomYangChengType.HOME && HomeLevel < templateRole.Level
                        || templateRole.Type == IdiomYangChengType.TANKE_CARD && XunXianTimes < templateRole.Level)
                    {
                        return templateRole;
                    }
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public TableTemplateRole GetNextYangChengTemplate()
        {
            Dictionary<int, TableTemplateRole> roleFinishLevelTemplates = TableTemplateRole.RoleFinishLevelTemplates;
            List<int> finishLevelKeys = new List<int>(roleFinishLevelTemplates.Keys);
            List<TableTemplateRole> roleFinishLevelTemplates_Values = new List<TableTemplateRole>(roleFinishLevelTemplates.Values);

            // On Level 1, the first template in dictionary order is returned without checking any
            // growth target.
            if (Level == 1)
            {
                return roleFinishLevelTemplates_Values[0];
            }

            for (int i = 0; i < finishLevelKeys.Count; i++)
            {
                // The last key has no following key to form a range, so reaching it returns null.
                if (i == finishLevelKeys.Count - 1)
                {
                    return null;
                }

                // Finds the range key[i] < Level <= key[i+1] and returns the template at i + 1 if
                // its target is unmet. For example, keys 10, 20, 30 and Level 15 check the
                // template at 20.
                if (Level > finishLevelKeys[i] && Level <= finishLevelKeys[i + 1])
                {
                    TableTemplateRole templateRole = roleFinishLevelTemplates_Values[i + 1];
                    if (templateRole.Type == IdiomYangChengType.ROLE && RoleLevel < templateRole.Level
                          || templateRole.Type == IdiomYangChengType.HOME && HomeLevel < templateRole.Level
                          || templateRole.Type == IdiomYangChengType.TANKE_CARD && XunXianTimes < templateRole.Level)
                    {
                        return templateRole;
                    }
                }
            }
            return null;
        }

        public void PlayHongBaoLaiLe()
        {
            // The audio is not played while IsTurnGetRed is set.
            if (IsTurnGetRed)
            {
                return;
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.HongBaoLaiLa);
        }

        public void ShowInterstitialPic(string value, Action success = null)
        {
            // When an ad is ready, it is shown after a 0.7 second delay, and the "show" report and
            // success callback run from the SDK's callback. Otherwise the ad is only loaded, and
            // success is not called.
            if (IdiomSDKManager.readyInterstitialPicAd())
            {
                ManagerMediator.TaskQueueManager.DelayAction(()=> {
                    IdiomSDKManager.showInterstitialPicAd(() =>
                    {
                        AllSDKManager.FullScreenPicReport("show", value);
                        success?.Invoke();
                    });
                },0.7f);
              
            }
            else
            {
                IdiomSDKManager.loadInterstitialPicAd(null);
            }
        }
        public void ShowNative(int posy = 300)
        {
            // Native ads are skipped when IsNextVersion is true or in debug builds. Setting
            // IsNeedShowNative first lets code that clears the flag cancel a show that is still
            // waiting on a load.
            if (ConfigManager.AppInfoConfig.IsNextVersion() || NativeCodeGlobalInterface.IsDebug())
            {
                return;
            }
            IsNeedShowNative = true;
            if (IdiomSDKManager.readyNative())
            {
                IdiomSDKManager.isShowNative = true;
                IdiomSDKManager.showNative(posy);
            }
            else
            {
                // The load callback checks IsNeedShowNative again, so the ad appears only if it is
                // still wanted when loading finishes.
                IdiomSDKManager.loadNative(() =>
                {
                    if (IsNeedShowNative)
                    {
                        IdiomSDKManager.isShowNative = true;
                        IdiomSDKManager.showNative(posy);
                    }
                });
            }

        }

        public void CleanNative()
        {
            // Acts only while an ad is marked shown. It clears the mark, removes the ad and starts
            // loading the next one.
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.isShowNative = false;
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        /// <summary>
        /// Shows the reward button when a reward is pending or after three TiLi spends. Whenever it
        /// gets past that gate, HasRandomReward is set, saved, and ConsumePhysicPower resets,
        /// before the async prefab load finishes.
        /// </summary>
        public void CheckRandomReward(Transform parent, RandomRewardTransLocation location)
        {
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }
            Transform RandomRewardObject;
            if (location == RandomRewardTransLocation.Main)
            {
                RandomRewardObject = randomRewardMainViewTrans;
            }
            else
            {
                RandomRewardObject = randomRewardGameViewTrans;
            }

            // For example, with HasRandomReward false and ConsumePhysicPower 2 nothing happens,
            // while ConsumePhysicPower 3 proceeds.
            if (!HasRandomReward && ConsumePhysicPower < 3)
            {
                return;
            }
            if (RandomRewardObject == null)
            {
                // An object already cached for this location is reused without reloading. Only a
                // missing or destroyed one triggers a prefab load under parent.
                RInstancePrefabLoader.Load(PathUtils.IdiomRewardResourcePath, true, parent, (bool isOk, UnityEngine.Object obj) =>
                {
                    if (isOk)
                    {
                        if (location == RandomRewardTransLocation.Main)
                        {
                            randomRewardMainViewTrans = (obj as GameObject).transform;
                            RandomRewardObject = randomRewardMainViewTrans;
                        }
                        else
                        {
                            randomRewardGameViewTrans = (obj as GameObject).transform;
                            RandomRewardObject = randomRewardGameViewTrans;
                        }
                        obj.name = "IdiomReward";
                        // A reward id is picked only when none is stored. The saved
                        // RandomRewardItemId therefore keeps the same reward across hides and
                        // restarts until other code resets it to 0 or less.
                        if (RandomRewardItemId <= 0)
                        {
                            RandomRewardItemId = GetRandomRewardID();
                        }
                        int itemID = ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(RandomRewardItemId).ItemId;
                        float count = ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(RandomRewardItemId).Count;
                        // Item 1 gets one icon sprite and every other item the other. The click
                        // opens the reward UI with the table row's item id and truncated count.
                        RSpriteLoader.SetSprite(RandomRewardObject.Find("Reward").Find("Icon").GetComponent<Image>(), itemID == 1 ? SpriteId.Idiom_AddAllHintWord : SpriteId.Idiom_FlyingCow, false);
                        RandomRewardObject.Find("Reward").GetComponent<Button>().onClick.AddListener(() =>
                        {
                            OpenReward(itemID,(int)count);
                        });
                    }
                }, false);
            }
            HasRandomReward = true;
            SaveData();
            ConsumePhysicPower = 0;
        }

        /// <summary>
        /// Destroys both cached objects but leaves HasRandomReward and RandomRewardItemId set, so
        /// the next CheckRandomReward rebuilds the same reward.
        /// </summary>
        public void HideRandomReward()
        {
            if (randomRewardMainViewTrans != null)
            {
                UnityEngine.Object.Destroy(randomRewardMainViewTrans.gameObject);
            }
            if (randomRewardGameViewTrans != null)
            {
                UnityEngine.Object.Destroy(randomRewardGameViewTrans.gameObject);
            }
        }

        /// <summary>
        /// Same running-sum weighted pick as GetTurntableIndex, except that it returns TemplateId
        /// itself. The loop retries until the chosen row has positive weight.
        /// </summary>
        private int GetRandomRewardID()
        {
            int index = -1;
            while (index == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(index).Weight <= 0)
            {
                int random = UnityEngine.Random.Range(0, TableTemplateRandomReward.WeightTotle);
                int weight = 0;
                bool isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRandomReward>((TableTemplateRandomReward tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    weight += tableRow.Weight;
                    if (!isDone && weight > random)
                    {
                        index = tableRow.TemplateId;
                        isDone = true;
                    }
                });
            }
            return index;
        }

        /// <summary>
        /// Opens the reward UI, passing the item id and count in that order as the show parameters.
        /// </summary>
        private void OpenReward(int id ,int count)
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomReward,
                ShowParams = new object[] { id, count }
            });
        }

        public bool IsYYB()
        {
            // String.Equals(string) is an ordinal, case-sensitive match against the package name.
            return NativeCodeGlobalInterface.GetPackageName().Equals("cn.pic.idiom.yyb");
        }

        /// <summary>
        /// True while fewer than 7 sign-ins are recorded and the last sign-in date is not today's
        /// date. For example, a count of 3 with yesterday's date gives true; a count of 7 always
        /// gives false.
        /// </summary>
        public bool InitSignData(DateTime today)
        {
            if (GetSignNum() < 7)
            {
                DateTime signDate = GetLastSignDay();
                return !IsOneDay(signDate, today);
            }
            return false;
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="time"></param>
        /// <returns>已签到的天数</returns>
        public int SignIn(DateTime time)
        {
            // Records the date, adds one to the count and saves through SaveData, which persists
            // the whole role record. Returns the new count: 3 becomes 4.
            SetSignData(time);

            int curSignNum = GetSignNum() + 1;
            SetSignNum(curSignNum);
            SaveData();
            return curSignNum;
        }

        public bool IsOneDay(DateTime t1, DateTime t2)
        {
            // Compares calendar dates only, so 23:59 and 00:01 on the next day count as different
            // days.
            return t1.Date == t2.Date;
        }

        /// <summary>
        /// 获取签到次数
        /// </summary>
        /// <returns></returns>
        public int GetSignNum()
        {
            // Read straight from the role record, with no cached copy.
            return UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signNum;
        }

        private void SetSignNum(int num)
        {
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signNum = num;
        }

        /// <summary>
        /// 获取最后一次签到日期
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastSignDay()
        {
            // An empty record stores DateTime.MinValue and parses it back, so a first-time caller
            // gets a date that never equals today. ToString and Parse both use the current
            // culture, so the text must be read under the culture it was written in.
            string data = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signData;
            if (string.IsNullOrEmpty(data))
            {
                SetSignData(DateTime.MinValue);
                data = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signData;
            }
            return DateTime.Parse(data);
        }

        private void SetSignData(DateTime data)
        {
            // Only updates the record in memory; SignIn's SaveData persists it.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signData = data.ToString();
        }

        /// <summary>
        /// 初始化今日在线数据
        /// </summary>
        public void InitOnlineData()
        {
            // Only seeds the data when no date is stored. Day changes are handled later by
            // AddOnlineTime.
            if (string.IsNullOrEmpty(UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.lastOnlineDateTime))
            {
                ResetOnLineData();
            }
        }

        /// <summary>
        /// 时间累计数据重置
        /// </summary>
        public void ResetOnLineData()
        {
            // Stamps the local time, zeroes the second counter and resets four treasure box states
            // to unclaimed, then saves. GetTreasureBoxState therefore expects indices 0 to 3.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.lastOnlineDateTime = DateTime.Now.ToString();
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.onlineSeconds = 0;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signGetTreasureStates = new int[4] { 0, 0, 0, 0 };
            SaveData();
        }

        /// <summary>
        /// 累计在线时间
        /// </summary>
        public void AddOnlineTime()
        {
            // Runs on each one-second loop tick and uses local DateTime.Now, not server time. On
            // the same date as the last stamp, it adds one second, restamps and saves the record
            // on every tick.
            DateTime cur = DateTime.Now;
            DateTime last = DateTime.Parse(UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.lastOnlineDateTime);

            if (IsOneDay(cur, last))
            {
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.onlineSeconds += 1;
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.lastOnlineDateTime = DateTime.Now.ToString();
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
            }
            else
            {
                //日期变更了则重置
                ResetOnLineData();
            }
        }

        /// <summary>
        /// 获取已累计时间
        /// </summary>
        /// <returns></returns>
        public float GetOnlineSecondsTime()
        {
            // The stored second count, which AddOnlineTime raises by one per tick and
            // ResetOnLineData zeroes.
            return UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.onlineSeconds;
        }

        /// <summary>
        /// 获取宝箱状态，是否已经领取了
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetTreasureBoxState(int index)
        {
            // 1 means claimed and 0 unclaimed, as written by SetTreasureBoxState. The index must
            // be within the array, which holds four entries after a reset.
            return UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signGetTreasureStates[index];
        }

        /// <summary>
        /// 设置宝箱状态，是否已经领取
        /// </summary>
        /// <param name="index"></param>
        /// <param name="isget"></param>
        public void SetTreasureBoxState(int index, bool isget = true)
        {
            // Only updates the record in memory. A later SaveData, or the next online-time tick,
            // persists it.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.signGetTreasureStates[index] = isget ? 1 : 0;
        }

        public void SortData(List<BallPlayerInfo.PaymentProgressData> _data)
        {
            // Sorts the list passed in by paymentId, but the filter below always rebuilds the
            // paymentProgressData field. Entries whose id is already in the player's payment list
            // are dropped. When the field is passed in, the result is sorted and filtered.
            _data.Sort((x,y)=> x.paymentId.CompareTo(y.paymentId));
            List<BallPlayerInfo.PaymentProgressData> remainData = new List<BallPlayerInfo.PaymentProgressData>();
            for (int i = 0; i < paymentProgressData.Count; i++)
            {
                if (!IsHaveTiXian(paymentProgressData[i].paymentId))
                {
                    remainData.Add(paymentProgressData[i]);
                }
            }
            paymentProgressData = remainData;
        }
        public void SortDataSpecial(List<BallPlayerInfo.PaymentConditionConfig> _data)
        {
            // Sorts the argument by id and then rebuilds paymentConfigProgress without ids already
            // in the payment list, following the same split between argument and field as
            // SortData.
            _data.Sort((x, y) => x.id.CompareTo(y.id));
            List<BallPlayerInfo.PaymentConditionConfig> remainData = new List<BallPlayerInfo.PaymentConditionConfig>();
            for (int i = 0; i < paymentConfigProgress.Count; i++)
            {
                if (!IsHaveTiXian(paymentConfigProgress[i].id))
                {
                    remainData.Add(paymentConfigProgress[i]);
                }
            }
            paymentConfigProgress = remainData;
        }
        public void SortData(List<BallPlayerInfo.PaymentConditionConfig> _data, bool payment = true)
        {
            // Sorts the config list by id, then splits or filters the config lists through
            // DealPaymentConfig.
            _data.Sort((x, y) => x.id.CompareTo(y.id));
            DealPaymentConfig(payment);
        }
        public int GetCurTiXianData()
        {
            return 0;
        }
        public int GetAddProgressIndex()
        {
            // Counts entries whose progress is at least 10000. For example, progresses 10000,
            // 12000 and 9999 give 2.
            int index = 0;
            for (int i = 0; i < paymentProgressData.Count; i++)
            {
                if (paymentProgressData[i].progress >= 10000)
                {
                    index++;
                }
            }
            return index;
        }
        
        public bool IsHaveTiXian(int _chargeId)
        {
            // Linear search of the player's payment list. playerInfo and its list must be set
            // before any call, including the calls from the sort methods.
            for (int i = 0; i < playerInfo.intListData.paymentList.Count; i++)
            {
                if (_chargeId == playerInfo.intListData.paymentList[i])
                {
                    return true;
                }
            }
            return false;
        }

        public void DealPaymentConfig(bool payment)
        {
            // payment true rebuilds both lists from scratch by exact conditionType match,
            // "Progress" or "Relation". Rows with any other type are left out of both lists.
            if (payment)
            {
                paymentConfigProgress.Clear();
                paymentConfigRelation.Clear();
                for (int i = 0; i < paymentConditionConfig.Count; i++)
                {
                    if (paymentConditionConfig[i].conditionType.Equals("Progress"))
                    {
                        paymentConfigProgress.Add(paymentConditionConfig[i]);
                    }
                    else if (paymentConditionConfig[i].conditionType.Equals("Relation"))
                    {
                        paymentConfigRelation.Add(paymentConditionConfig[i]);
                    }
                }
            }
            else
            {
                // This branch appends "Friend" tasks without clearing TaskFriendConfig first, so
                // calling it twice adds the same rows twice.
                for (int i = 0; i < TaskConfig.Count; i++)
                {
                    if (TaskConfig[i].taskType.Equals("Friend"))
                    {
                        TaskFriendConfig.Add(TaskConfig[i]);
                    }
                }
            }
            // Runs after either branch, so paymentConfigProgress is always sorted by id and
            // stripped of ids already paid.
            SortDataSpecial(paymentConfigProgress);
        }
    }
}
