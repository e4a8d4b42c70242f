/*
 * Sends game requests to the server and routes each reply to the code that updates local state.
 * Each Send method builds a request object and calls SendMessage on it. Replies arrive through
 * DispatchMessage, which decodes the UTF-8 JSON payload and stops at any non-zero errorCode.
 * Otherwise it picks a handler by the message's type string, and it passes types it does not list
 * to PromoteMessage. The handlers chain the login flow: a WeChat login reply sends the player
 * login, that reply requests the payment condition config, that reply (outside the task-config
 * case) requests payment progress, and that reply calls GotoLogin. IsCashOutByRelation and
 * IdiomModel.addProgressType are set when a request is sent and read when its reply is handled.
 */
namespace com.bribevex.Common
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;

    using com.bribevex.Context.Game.Idiom;
    using com.bribevex.Context.Game.Login;
    using com.bribevex.Context.Game.Promote;
    using com.bribevex.ChannelSDK;
    using com.bribevex.Context.UI;
    using static com.bribevex.Context.UI.OpenUICommand;
    using com.bribevex.nativecode;
    using com.bribevex.SDK.Http;
    using com.bribevex.SDK.RedPacket;

    using UnityEngine;

    #endregion

    /// <summary>
    /// Scene component that acts as a singleton through the static Instance field. It keeps no
    /// queue of outstanding requests, so reply handlers read whatever state the latest Send call
    /// left behind.
    /// </summary>
    public class MessageManager : MonoBehaviour
    {
        /// <summary>
        /// Written by SendWeChatCash and read by HandleMessage(GCWeChatCash) to choose the report
        /// prefix and which model to update. Only the flag of the most recent cash-out request is
        /// held.
        /// </summary>
        public bool IsCashOutByRelation;

        /// <summary>
        /// Assigned by the first Awake to run; later instances leave it pointing at the first one.
        /// </summary>
        public static MessageManager Instance;

        /// <summary>
        /// Becomes true only after a player login reply has been stored in IdiomModel.playerInfo.
        /// </summary>
        public static bool IsInitSuccess;

        /// <summary>
        /// Holds the last code passed to SendWeChatLogin.
        /// </summary>
        public string code = "";

        /// <summary>
        /// Error code of the most recently dispatched reply; zero means the reply was handled
        /// normally.
        /// </summary>
        public int errorCode;

     

        private bool isInit;

        public bool isOpenLog;

        /// <summary>
        /// One action per message path; AddListener overwrites an existing entry, and HandleError
        /// empties the whole map on any error reply.
        /// </summary>
        private Dictionary<string , Action> msgHandleDic = new Dictionary<string , Action>( );

        /// <summary>
        /// A second MessageManager returns here without replacing Instance, so the first one stays
        /// in use.
        /// </summary>
        private void Awake()
        {
            if (Instance != null)
            {
                return;
            }

            Instance = this;

          
        }

        /// <summary>
        /// The reply to this request comes back as WeiXinLogin and is handled by
        /// HandleMessage(GCWeixinLogin).
        /// </summary>
        public void SendWeChatLogin(string code)
        {
            this.code = code;

          
            new CGWeixinLogin(code).SendMessage();
        }

        /// <summary>
        /// The flag has to be stored before sending because the reply does not carry it back; the
        /// handler reads it from this field.
        /// </summary>
        public void SendWeChatCash(int _chargeId , bool isCashOutByRelation = false)
        {
            this.IsCashOutByRelation = isCashOutByRelation;
            new CGWeChatCash(_chargeId).SendMessage();
        }

        public void SendLoginMsg()
        {
            new CGPlayerLogin().SendMessage();
        }

        public void SendGetPaymentProgress()
        {
            new CGPaymentProgress().SendMessage();
        }

        /// <summary>
        /// addProgressType 2 tells HandleMessage(GCAddPaymentProgress) that the progress came from
        /// a video, so that handler increments the daily video count.
        /// </summary>
        public void SendPaymentProgressByVideo()
        {
            Singleton<IdiomModel>.Instance.addProgressType = 2;
            new CGAddPaymentProgress("Video").SendMessage();
        }

        /// <summary>
        /// addProgressType 1 marks barrier progress; the reply handler then sets IsEndOpenRed and
        /// calls RedPacketManager.GetADHandler(true).
        /// </summary>
        public void SendPaymentProgressByBarrier()
        {
            Singleton<IdiomModel>.Instance.addProgressType = 1;
            new CGAddPaymentProgress("Barrier").SendMessage();
        }

        /// <summary>
        /// HandleMessage(GCPaymentCondition) chooses where the returned config is stored by
        /// PromoteModel.IsGetTaskConfig, not by these arguments.
        /// </summary>
        public void SendPaymentCondition(string type = "PaymentCondition", string subType = "")
        {
            new CGPaymentCondition(type, subType).SendMessage();
        }

        public void SendGetPaymentRecord()
        {
            new CGPaymentRecord().SendMessage();
        }

        /// <summary>
        /// The payload is parsed twice: first as ActivityGCBase to read the errorCode that every
        /// reply shares, then as the concrete reply type in the matching case. For example, a reply
        /// with errorCode 3 goes to HandleError(3), no handler runs, and all listeners are cleared.
        /// Replies bound for PromoteMessage pass through this same error check.
        /// </summary>
        public void DispatchMessage(Message message)
        {

            string json = Encoding.UTF8.GetString(message.Payload);
            ActivityGCBase responseContent = JsonUtility.FromJson<ActivityGCBase>(json);
            this.errorCode = responseContent.errorCode;
            if (this.errorCode != 0)
            {
                this.HandleError(this.errorCode);
                return;
            }
            // Each case label is a MessageType constant, compared ordinally with message.Type.
            // Types that are not listed, such as VideoRedPacket, go to the default branch.
            switch (message.Type)
            {
                case MessageType.PhoneInitMessage:  
                    var gcPhoneInit = JsonUtility.FromJson<GCPhoneInit>(json);
                    ChipHandleMessage.HandleMessage(gcPhoneInit);
                    break;
                case MessageType.PhoneSignMessage:  //兑换碎片确认
                    var gcPhoneSign = JsonUtility.FromJson<GCPhoneSign>(json);
                    ChipHandleMessage.HandleMessage(gcPhoneSign);
                    break;
                case MessageType.PhoneDrawMessage: //碎片领取充值话费
                    var gcPhoneDraw = JsonUtility.FromJson<GCPhoneDraw>(json);
                    ChipHandleMessage.HandleMessage(gcPhoneDraw);
                    break;
                case MessageType.PhoneAddressMessage:   ///碎片领取地址信息
                    var gcPhoneAddress = JsonUtility.FromJson<GCPhoneAddress>(json);
                    ChipHandleMessage.HandleMessage(gcPhoneAddress);
                    break;
                case MessageType.WeiXinLogin:
                    GCWeixinLogin gcWeChat = JsonUtility.FromJson<GCWeixinLogin>(json);
                    HandleMessage(gcWeChat);
                    break;
                case MessageType.WeChatCash:
                    GCWeChatCash gcWeChatCash = JsonUtility.FromJson<GCWeChatCash>(json);
                    HandleMessage(gcWeChatCash);
                    break;
                case MessageType.LoginMessage:
                    GCBallLogin gcPlayerInfo = JsonUtility.FromJson<GCBallLogin>(json);
                    HandleMessage(gcPlayerInfo);
                    break;
                case MessageType.PaymentProgress:
                    GCPaymentProgress gcPaymentProgress = JsonUtility.FromJson<GCPaymentProgress>(json);
                    HandleMessage(gcPaymentProgress);
                    break;
                case MessageType.AddPaymentProgress:
                    GCAddPaymentProgress gcAddPaymentProgress = JsonUtility.FromJson<GCAddPaymentProgress>(json);
                    HandleMessage(gcAddPaymentProgress);
                    break;
                case MessageType.PaymentCondition:
                    GCPaymentCondition gcPaymentCondition = JsonUtility.FromJson<GCPaymentCondition>(json);
                    HandleMessage(gcPaymentCondition);
                    break;
                case MessageType.PaymentRecord:
                    GCPaymentRecord gcPaymentRecord = JsonUtility.FromJson<GCPaymentRecord>(json);
                    HandleMessage(gcPaymentRecord);
                    break;
                default:
                    Singleton<PromoteMessage>.Instance.DispatchMessage(message);
                    break;
            }
        }

        /// <summary>
        /// The model is filled and the player login is sent only when both success and
        /// userInfoReqSuccess are true. Either failure shows a prompt and ends the login chain.
        /// </summary>
        private void HandleMessage(GCWeixinLogin gcWeChat)
        {
            if (gcWeChat.success)
            {
                if (gcWeChat.userInfoReqSuccess)
                {
                    Singleton<IdiomModel>.Instance.SetOpenId(gcWeChat.openid);
                    Singleton<IdiomModel>.Instance.SetAccessToken(gcWeChat.access_token);
                    Singleton<IdiomModel>.Instance.SetAvatar(gcWeChat.avatar);
                    Singleton<IdiomModel>.Instance.SetNickName(gcWeChat.nickName);
                    Singleton<IdiomModel>.Instance.SetPlayerID(gcWeChat.playerId);
                    SendLoginMsg( );
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("用户信息获取失败");
                    return;
                }
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("微信登录失败");
                return;
            }
        }

        /// <summary>
        /// platformMoney is divided by 100f in every report and in the red packet money update. For
        /// example, 150 gives the report text "CashOutByNormal_1.5". In the relation branch,
        /// relationLegalMoney is reduced by the raw, undivided value.
        /// </summary>
        private void HandleMessage(GCWeChatCash gcWeChatCash)
        {
            var moneyType = this.IsCashOutByRelation? "CashOutByRelation_" :"CashOutByNormal_";
            // When permit is false, only a prompt and a check report are produced; no model is
            // changed.
            if (!gcWeChatCash.permit)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("正在审核中");
                AllSDKManager.CashOutCheckReport(moneyType + (gcWeChatCash.platformMoney / 100f).ToString());
                return;
            }

            if (gcWeChatCash.success)
            {
               
                AllSDKManager.CashOutSuccessReport(moneyType + gcWeChatCash.platformMoney / 100f);
                var curIndex = 0;
                // The relation cash-out records the config id at PromoteModel.CashOutIndex as
                // paid, deducts from the relation money, and refreshes the invite views.
                if (this.IsCashOutByRelation)
                {
                    curIndex = Singleton<PromoteModel>.Instance.CashOutIndex;
                    Singleton<PromoteModel>.Instance.PromoteInfo.intListData.relationPaymentList.Add(Singleton<IdiomModel>.Instance.paymentConfigRelation[curIndex].id);
                    Singleton<PromoteModel>.Instance.PromoteInfo.relationLegalMoney -= gcWeChatCash.platformMoney;
                    Singleton<PromoteSignalManager>.Instance.ViewSignalManager.InviteCashOutRefreshMoney.Dispatch(true);
                    Singleton<PromoteSignalManager>.Instance.ViewSignalManager.RefreshMoney.Dispatch(false);
                }
                else
                {
                    // priorProgress is read at the current index before SortData reorders
                    // paymentProgressData, so it captures the entry that was just cashed out.
                    curIndex = Singleton<IdiomModel>.Instance.GetAddProgressIndex();
                    Singleton<IdiomModel>.Instance.playerInfo.intListData.paymentList.Add(Singleton<IdiomModel>.Instance.curTiXianChargeID);
                    Singleton<IdiomModel>.Instance.priorProgress = Singleton<IdiomModel>.Instance.paymentProgressData[curIndex].progress;
                    RedPacketManager.Instance.SetPlayerMoney(RedPacketManager.Instance.playerMoney - gcWeChatCash.platformMoney / 100f);
                    Singleton<IdiomModel>.Instance.SortData(Singleton<IdiomModel>.Instance.paymentProgressData);
                    Singleton<IdiomModel>.Instance.SortDataSpecial(Singleton<IdiomModel>.Instance.paymentConfigProgress);
                    // The TiXian UI is closed and then reopened so that it rebuilds from the
                    // updated lists.
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.TiXian);
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam { UIName = UIDefine.Name.TiXian });
                    Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshMainProgressAndPercentSignal.Dispatch();
                    Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshFillProgressAndPercentSignal.Dispatch();
                    Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshFillSuccessProgressAndPercentSignal.Dispatch();
                }
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("提现成功");
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("提现失败");
                AllSDKManager.CashOutFailReport(moneyType + gcWeChatCash.platformMoney / 100f);
            }

           
        }

        /// <summary>
        /// Replaces playerInfo with a new object built from the reply. It then syncs the server
        /// clock, marks initialisation as done, and sends the red packet info and payment condition
        /// requests that continue the login chain.
        /// </summary>
        private void HandleMessage(GCBallLogin gcPlayerInfo)
        {
            Singleton<IdiomModel>.Instance.playerInfo = new BallPlayerInfo
                                                               {
                                                                   createTime = gcPlayerInfo.createTime,
                                                                   serverTime = gcPlayerInfo.serverTime,
                                                                   taskList = gcPlayerInfo.taskList,
                                                                   intData = gcPlayerInfo.intData,
                                                                   intListData = gcPlayerInfo.intListData,
                                                                   longData = gcPlayerInfo.longData,
                                                                   stringData = gcPlayerInfo.stringData,
                                                                   timeData = gcPlayerInfo.timeData,
                                                                   intKeyValueListData = gcPlayerInfo.intKeyValueListData,
                                                                   data = gcPlayerInfo.data
                                                               };
            ManagerMediator.SystemTimeManager.ServerTime = gcPlayerInfo.serverTime;
            IsInitSuccess = true;
            Singleton<IdiomModel>.Instance.IsShowZhuanPan = true;
            RedPacketManager.Instance.SendGetRedPackInfoMsg( );
            SendPaymentCondition();
        }

        /// <summary>
        /// The list is sorted before GetCurTiXianData picks the index. An empty list sets
        /// priorProgress to 0 instead of indexing into it.
        /// </summary>
        private void HandleMessage(GCPaymentProgress gcPaymentProgress)
        {
            Singleton<IdiomModel>.Instance.paymentProgressData = gcPaymentProgress.paymentProgress;
            Singleton<IdiomModel>.Instance.SortData(Singleton<IdiomModel>.Instance.paymentProgressData);
            var curIndex = Singleton<IdiomModel>.Instance.GetCurTiXianData();
            Singleton<IdiomModel>.Instance.priorProgress
                    = Singleton<IdiomModel>.Instance.paymentProgressData.Count == 0
                              ? 0
                              : Singleton<IdiomModel>.Instance.paymentProgressData[curIndex].progress;

            // Ends the login request chain once payment progress is known.
            Singleton<LoginModel>.Instance.GotoLogin();
        }

        /// <summary>
        /// The new progress list is stored, sorted, and pushed to the three progress views before
        /// the source-specific step runs.
        /// </summary>
        private void HandleMessage(GCAddPaymentProgress gcAddPaymentProgress)
        {
            Singleton<IdiomModel>.Instance.paymentProgressData = gcAddPaymentProgress.paymentProgress;
            Singleton<IdiomModel>.Instance.SortData(Singleton<IdiomModel>.Instance.paymentProgressData);
         
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshMainProgressAndPercentSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshFillProgressAndPercentSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshFillSuccessProgressAndPercentSignal.Dispatch();
            // addProgressType comes from the Send call that started this request. Any value other
            // than 1, including 2 for video, takes the else branch.
            if (Singleton<IdiomModel>.Instance.addProgressType == 1)
            {
                Singleton<IdiomModel>.Instance.IsEndOpenRed = true;
                RedPacketManager.Instance.GetADHandler( true );
            }
            else
            {
                // The daily video count is incremented locally instead of being taken from the
                // reply.
                Singleton<IdiomModel>.Instance.playerInfo.intData.dailyVideoCount++;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.RefreshTestVideoCountSignal.Dispatch();
            }
            
            
        }

        /// <summary>
        /// IsGetTaskConfig works as a one-shot flag. When it is set, the config is stored as
        /// TaskConfig, the flag is cleared so the next config reply takes the login path, and user
        /// relation info is requested. Otherwise the config becomes paymentConditionConfig and
        /// payment progress is requested.
        /// </summary>
        private void HandleMessage(GCPaymentCondition gcPaymentCondition)
        {
           

            if (Singleton<PromoteModel>.Instance.IsGetTaskConfig)
            {
                Singleton<PromoteModel>.Instance.IsGetTaskConfig = false;
                Singleton<IdiomModel>.Instance.TaskConfig = gcPaymentCondition.config;
                Singleton<IdiomModel>.Instance.SortData(Singleton<IdiomModel>.Instance.TaskConfig, false);
                Singleton<PromoteModel>.Instance.SendUserRelateInfoMessage( UIDefine.Name.InviteZhaoMuHaoYou );
            }
            else
            {
                Singleton<IdiomModel>.Instance.paymentConditionConfig = gcPaymentCondition.config;
                Singleton<IdiomModel>.Instance.SortData(Singleton<IdiomModel>.Instance.paymentConditionConfig, true);
                SendGetPaymentProgress();
            }
         
        }

        /// <summary>
        /// The record list is stored before the record UI opens, so the UI has the data when it is
        /// built.
        /// </summary>
        private void HandleMessage(GCPaymentRecord gcPaymentRecord)
        {
            Singleton<IdiomModel>.Instance.paymentRecordData = gcPaymentRecord.redPackCoinRecord;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam{UIName = UIDefine.Name.RedPackRecord});
        }

        /// <summary>
        /// Every registered listener is dropped before the message is shown. The text is looked up
        /// by code in the wrong-text table; a code with no entry is shown only in debug builds, and
        /// otherwise nothing is displayed.
        /// </summary>
        private void HandleError(int errorCode)
        {
            this.ClearListener();
            var wrongText = ManagerMediator.DataManager.GetTableData<TableTemplateWrongTextDict>(errorCode);
            if (wrongText == null)
            {
                if (NativeCodeGlobalInterface.IsDebug())
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("not exist code:" + errorCode);
                }
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(wrongText.Content);
            }
        }

        /// <summary>
        /// Adds or overwrites, so the last action registered for a path is the one that stays.
        /// </summary>
        public void AddListener(string msgPath, Action action)
        {
            if (!this.msgHandleDic.ContainsKey(msgPath))
            {
                this.msgHandleDic.Add(msgPath, action);
            }
            else
            {
                this.msgHandleDic[msgPath] = action;
            }
        }

        /// <summary>
        /// Removing a path that is not registered does nothing.
        /// </summary>
        public void RemoveListener(string msgPath)
        {
            if (this.msgHandleDic.ContainsKey(msgPath))
            {
                this.msgHandleDic.Remove(msgPath);
            }
        }

        /// <summary>
        /// Runs the action stored for msgPath, if any; a stored null is skipped by the
        /// null-conditional call.
        /// </summary>
        private void InvokeListener(string msgPath)
        {
            if (this.msgHandleDic.ContainsKey(msgPath))
            {
                var action = this.msgHandleDic[msgPath];
                action?.Invoke();
            }
        }

        private void ClearListener()
        {
            this.msgHandleDic.Clear();
        }
        //获取时间戳
        public static long GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC, rounded to a whole number by
            // Convert.ToInt64.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes as lowercase hex, two characters per byte via
        /// "x2", for 32 characters in all.
        /// </summary>
        public static string GetMd5Sign(string content)
        {
            StringBuilder md5 = new StringBuilder();
            foreach (byte hashByte in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(content)))
            {
                md5.Append(hashByte.ToString("x2"));
            }

            return md5.ToString();
        }
    }
}
