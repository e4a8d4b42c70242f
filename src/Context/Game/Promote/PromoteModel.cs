/*
 * Singleton model for the promote feature. It stores the player's promote data, record lists, task
 * configs and share URL, and passes player id, avatar, nickname and payment config lookups to
 * IdiomModel. InitParam builds the share URL, initialises PromoteMessage and starts a coroutine.
 * That coroutine sends an install-complete message once IsSendRelation turns true. The UI helpers
 * open the share and friend info screens through UISignalManager. SendUserRelateInfoMessage
 * records the requesting UI before it sends the relation request. The IModelSingleton lifecycle
 * methods here are empty.
 */
using com.bribevex.nativecode;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using static com.bribevex.Context.Game.Idiom.BallPlayerInfo;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteModel : Singleton<PromoteModel>, IModelSingleton
    {
        public PromoteInfo promoteInfo = new PromoteInfo();
        public List<DayRecordInfo> dayRecordInfos = new List<DayRecordInfo>();
        public List<RedPacketRecordInfo> redPacketRecordInfos = new List<RedPacketRecordInfo>();
        public List<TaskConfig> taskConfigs = new List<TaskConfig>();
        public List<TaskConfig> taskConfigsByCategory = new List<TaskConfig>();
        public PromoteSDKData PromoteSdkData = new PromoteSDKData();
        public string ShareUrl;

        /// <summary>
        /// GetFriendInfo reads this capitalised field, not promoteInfo above. It stays null until
        /// something assigns it.
        /// </summary>
        public PromoteInfo PromoteInfo;

        public bool IsGetTaskConfig;

        /// <summary>
        /// SendUserRelateInfoMessage sets this just before the request is sent, so it holds the UI
        /// that asked.
        /// </summary>
        public UIDefine.Name SendUserRelateInfoUIName;

        public int CashOutIndex;

        /// <summary>
        /// SendInstallComplete waits until this becomes true. Nothing shown here sets it.
        /// </summary>
        public bool IsSendRelation=false;

        public void Init()
        {

        }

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

        public void Tick(float deltaTimeInSecond)
        {

        }

        public string GetPlayerID()
        {
            return Singleton<IdiomModel>.Instance.GetPlayerID();
        }
        public string GetAvatar()
        {
            return Singleton<IdiomModel>.Instance.GetAvatar();
        }
        public string GetNickName()
        {
            return Singleton<IdiomModel>.Instance.GetNickName();
        }

        public List<PaymentConditionConfig> GetPaymentConditionConfig()
        {
            return Singleton<IdiomModel>.Instance.paymentConfigRelation;
        }

        public List<PaymentConditionConfig> GetTaskFriendConfig()
        {
            return Singleton<IdiomModel>.Instance.TaskFriendConfig;
        }

        /// <summary>
        /// 进入大厅场景时初始化
        /// </summary>
        public void InitParam()
        {

            InitShareUrl();
            Singleton<PromoteMessage>.Instance.Init();

            // The coroutine handle is kept so the delayed action can stop it. If IsSendRelation is
            // still false when the 100 delay of DelayAction runs out, the wait is dropped and no
            // install message is sent.
            var coroutine = SendInstallComplete();
            ContextEntranceUtils.StaticStartCoroutine(coroutine);
            ManagerMediator.TaskQueueManager.DelayAction(()=> {
                ContextEntranceUtils.StaticStopCoroutine(coroutine);
            },100);
        }

        /// <summary>
        /// 发送安装成功
        /// </summary>
        /// <returns></returns>
        public IEnumerator SendInstallComplete()
        {
            // Only a relateParentStatus of 1 leads to the message. Any other status ends the
            // coroutine at once.
            if(Singleton<IdiomModel>.Instance.playerInfo.intData.relateParentStatus == 1)
            {
                // Unity's WaitUntil checks the flag again each frame.
                yield return new WaitUntil(()=> { return IsSendRelation; });
                var shareVersions = ConfigManager.AppInfoConfig.GetAppShareVersions();
                var appVersion = com.bribevex.Common.Version.GetAndroidAppVersion();
                // The message goes out only if the Android app version is in the configured share
                // versions list.
                if (com.bribevex.Common.Version.IsInList(shareVersions, appVersion))
                {
                    Singleton<PromoteMessage>.Instance.SendInstallComplete();
                }
                
            }
        }

        /// <summary>
        /// 初始化 分享URL
        /// </summary>
        public void InitShareUrl()
        {
            string _pkg = NativeCodeGlobalInterface.GetPackageName();
            string _productName = PromoteSdkData.productName;
            string _appAPK = ConfigManager.AppInfoConfig.GetAppShareAPK();
            string _appshareID = ConfigManager.AppInfoConfig.GetAppShareID();
            string _appleID = ConfigManager.AppInfoConfig.GetAppAppleID();
            string code = Singleton<IdiomModel>.Instance.playerInfo.stringData.relationCode;
            // There are six placeholders, filled in order: package name, relation code as userid,
            // product name, APK, share id and Apple id.
            string url = ConfigManager.AppInfoConfig.ShareURL + "?appid={0}&userid={1}&appname={2}&appapk={3}&shareid={4}&appleid={5}";
            // Only the product name is URL-escaped. The other five values are inserted as
            // returned.
            ShareUrl = string.Format(url, _pkg, code, UnityWebRequest.EscapeURL(_productName), _appAPK, _appshareID, _appleID);
           
        }

        /// <summary>
        /// 重置微信名字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetWeChatName(string name)
        {
            // A name whose encoder length is 12 or less is returned unchanged. A longer one
            // becomes the result of InterceptionCompleteText(0, 10) followed by "...".
            if (name.GetEncoderLength() <= 12)
                return name;
            return name.InterceptionCompleteText(0, 10) + "...";
        }

        /// <summary>
        /// 打开分享界面
        /// </summary>
        public void OpenShare()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.Share });
        }

        /// <summary>
        /// 根据index获取子对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public FriendInfo GetFriendInfo(FriendsType type,int index)
        {
            FriendInfo friendInfo = null;
            // TuDi indexes AllChilds directly. Any other type treats index as a main-view
            // grandchild slot from InitChilds.
            if(type == FriendsType.TuDi)
            {
                friendInfo = PromoteInfo.AllChilds.GetItem<FriendInfo>(index);
            }
            else
            {
                // The slot splits back into child and position. For example, index 5 gives child 2
                // and position 5 % 2 = 1, which reverses 2*i+j.
                int _index = index / 2;
                List<FriendInfo> _friendInfos = new List<FriendInfo>();
                if (PromoteInfo.MainShowGrandChilds.TryGetValue(_index, out _friendInfos))
                {
                    friendInfo = _friendInfos.GetItem<FriendInfo>(index % 2);
                }
                else
                {
                    // A child with no entry in MainShowGrandChilds (beyond the first three) yields
                    // null.
                    friendInfo = null;
                }
            }
            return friendInfo;
        }

        /// <summary>
        /// The defaults are ShiFu and index -1. Type and index reach the InviteFriendInfo UI as
        /// ShowParams, in that order.
        /// </summary>
        public void OpenFriendInfo(FriendsType type=FriendsType.ShiFu,int index=-1)
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { 
                UIName = UIDefine.Name.InviteFriendInfo,
                ShowParams = new object[] {type,index }
            });
        }

        /// <summary>
        /// 发送查看用户关系请求
        /// </summary>
        public void SendUserRelateInfoMessage(UIDefine.Name name)
        {
            SendUserRelateInfoUIName = name;
            Singleton<PromoteMessage>.Instance.SendUserRelateInfo();
        }

    }

    /// <summary>
    /// Device and product strings. In this model only productName is read, when the share URL is
    /// built.
    /// </summary>
    public class PromoteSDKData
    {
        public string width;
        public string height;
        public string model;
        public string platform;
        public string systemid;
        public string version;
        public string language;
        public string productName;
    }

}
