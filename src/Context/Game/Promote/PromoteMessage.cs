/*
 * Central point for the Promote module's server traffic. Init copies the install URL and the red
 * packet url and marks the module ready, and each Send method builds and fires one request.
 * DispatchMessage decodes a reply by its type string and hands it to the matching HandleMessage
 * overload. The handlers write into PromoteModel.PromoteInfo, fire refresh signals or open views,
 * and some call listeners registered through AddListener under the same type string. Request
 * classes call IsSend before sending, so nothing goes out before Init. The static helpers produce
 * the millisecond timestamp and the MD5 sign that the signed requests use.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.RedPacket;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace com.bribevex.Context.Game.Promote
{
    public class PromoteMessage : Singleton<PromoteMessage>
    {

        /// <summary>
        /// Parameterless listeners keyed by message type, at most one per key; AddListener replaces
        /// an existing entry rather than stacking a second one.
        /// </summary>
        private Dictionary<string, Action> msgHandleDic = new Dictionary<string, Action>();
        private Dictionary<string, Action<PromoteGCBase>> msgHandleDicPara = new Dictionary<string, Action<PromoteGCBase>>();

        /// <summary>
        /// Destination of the install report, set by Init from the app configuration.
        /// </summary>
        public string ShareCheckURL;
        public string Url;

        public int errorCode;

        /// <summary>
        /// Read by IsSend; while it is false, every request is dropped and any waiting overlay is
        /// cleared.
        /// </summary>
        public bool IsInit;

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // The flag is set before the URLs are read. Url holds the value at this moment, so a
            // later reassignment of RedPacketManager.Instance.url is not reflected here, although
            // the request bases read RedPacketManager directly.
            IsInit = true;
            ShareCheckURL = ConfigManager.AppInfoConfig.ShareCheckURL;
            Url = RedPacketManager.Instance.url;
        }
        #endregion

        #region C/G
        /// <summary>
        /// 安装成功消息发送和接受
        /// </summary>
        public void SendInstallComplete()
        {

            // The install report goes to ShareCheckURL and carries no sign.
            new CGInstallComplete().SendMessage();
        }
        /// <summary>
        /// 查看用户关系消息发送与接收
        /// </summary>
        public void SendUserRelateInfo()
        {

            new CGUserRelateInfo().SendMessage();
        }
        /// <summary>
        /// 查看月贡献数据发送和接受
        /// </summary>
        public void SendRelateLegalMoneyDayRecord()
        {
            new CGRelateLegalMoneyDayRecord().SendMessage();
        }

        /// <summary>
        /// 查看红包记录数据发送和接受
        /// </summary>
        public void SendRelateLegalMoneyRecord()
        {
            new CGRelateLegalMoneyRecord().SendMessage();
        }
        /// <summary>
        /// 提现发送和接受
        /// </summary>
        public void SendRelateLegalMoney()
        {
            new CGRelateLegalMoney().SendMessage();
        }
        /// <summary>
        /// 视频广告完成发送和接受
        /// </summary>
        public void SendContribute()
        {
            // The type sent is "RelateVideo", the same as the constructor's default.
            new CGContribute("RelateVideo").SendMessage();
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        /// <param name="taskId"></param>
        public void SendTaskReward(int taskId)
        {
            // The reply arrives with type "TaskReward" and is handled by the GCTaskReward overload
            // below.
            new CGTaskReward(taskId).SendMessage();
        }
        /// <summary>
        /// 获取数据包
        /// </summary>
        /// <param name="message"></param>
        public void DispatchMessage(Message message)
        {
            // The payload is read as UTF-8 JSON. The switch picks the reply class by type string,
            // and these cases use the same strings the request classes set as path; a type with no
            // case is ignored.
            var json = System.Text.Encoding.UTF8.GetString(message.Payload);
            switch (message.Type)
            {
                case "installComplete":
                    // 安装返回
                    HandleMessage(JsonUtility.FromJson<GCInstallComplete>(json));
                    break;
                case "userRelateInfo":
                    // 查看销售关系
                    HandleMessage(JsonUtility.FromJson<GCUserRelateInfo>(json));
                    break;
                case "getRelateLegalMoney":
                    //提现
                    HandleMessage(JsonUtility.FromJson<GCRelateLegalMoney>(json));
                    break;
                case "getRelateLegalMoneyDayRecord":
                    //月贡献
                    HandleMessage(JsonUtility.FromJson<GCRelateLegalMoneyDayRecord>(json));
                    break;
                case "getRelateLegalMoneyRecord":
                    //红包记录
                    HandleMessage(JsonUtility.FromJson<GCRelateLegalMoneyRecord>(json));
                    break;
                case "TaskReward":
                    //领取奖励
                    HandleMessage(JsonUtility.FromJson<GCTaskReward>(json));
                    break;
            }
        }
        #endregion

        #region 处理消息
        /// <summary>
        /// installComplete协议处理,
        /// </summary>
        /// <param name="gcInstallComplete"></param>
        private void HandleMessage(GCInstallComplete gcInstallComplete)
        {

        }
        /// <summary>
        /// userRelateInfo协议处理,判断打开什么界面，及相关数据刷新
        /// </summary>
        /// <param name="gcUserRelateInfo"></param>
        private void HandleMessage(GCUserRelateInfo gcUserRelateInfo)
        {
            // The name of the view that asked for relation info decides how the reply is applied.
            // For Invite, a fresh PromoteInfo is built and the view opens. For InviteFriendInfo,
            // only the invite data is refreshed and its listener is called. For any other name,
            // only intListData is updated and that view opens.
            var _name = Singleton<PromoteModel>.Instance.SendUserRelateInfoUIName;
            if (_name == UIDefine.Name.Invite)
            {
                // Builds a new object, so any field not listed here starts from the new object's
                // defaults rather than from the earlier PromoteInfo.
                Singleton<PromoteModel>.Instance.PromoteInfo = new PromoteInfo
                {
                    playerId = gcUserRelateInfo.playerId,
                    parentPlayerId = gcUserRelateInfo.parentPlayerId,
                    createTime = gcUserRelateInfo.createTime,
                    relationLegalMoney = gcUserRelateInfo.relationLegalMoney,
                    inviteInfo = gcUserRelateInfo.inviteInfo,
                    intListData = gcUserRelateInfo.intListData,
                    identFriendCount = gcUserRelateInfo.identFriendCount,
                    relateValidVideoCount = gcUserRelateInfo.relateValidVideoCount

                };

                // InitChilds runs after the fields are assigned and before the view is opened.
                Singleton<PromoteModel>.Instance.PromoteInfo.InitChilds();
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = _name });
            }
            else if (_name == UIDefine.Name.InviteFriendInfo)
            {
                // Updates the existing PromoteInfo in place instead of replacing it, so the values
                // from the earlier reply stay.
                Singleton<PromoteModel>.Instance.PromoteInfo.inviteInfo = gcUserRelateInfo.inviteInfo;
                Singleton<PromoteModel>.Instance.PromoteInfo.InitChilds();
                // Calls whatever parameterless listener is registered under userRelateInfo; with
                // none registered, nothing else is refreshed here.
                InvokeListener("userRelateInfo");
            }
            else
            {
                // For other views only the int list is replaced before the view named in the model
                // is opened.
                Singleton<PromoteModel>.Instance.PromoteInfo.intListData= gcUserRelateInfo.intListData;
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = _name });
            }
        }
        /// <summary>
        /// 提现,
        /// </summary>
        /// <param name="gcRelateLegalMoney"></param>
        private void HandleMessage(GCRelateLegalMoney gcRelateLegalMoney)
        {
            // A withdrawal reply overwrites invite info and relation money with the server values
            // rather than adjusting the local ones.
            Singleton<PromoteModel>.Instance.PromoteInfo.inviteInfo = gcRelateLegalMoney.inviteInfo;
            Singleton<PromoteModel>.Instance.PromoteInfo.relationLegalMoney = gcRelateLegalMoney.relationLegalMoney;
            // 刷新月贡献界面的关联红包钱数量
            Singleton<PromoteSignalManager>.Instance.ViewSignalManager.RefreshMoney.Dispatch(false);
            // 刷新赚钱界面的关联红包信息
            Singleton<PromoteModel>.Instance.PromoteInfo.InitChilds();
            // Listeners on this signal see PromoteInfo already rebuilt by the InitChilds call
            // above.
            Singleton<PromoteSignalManager>.Instance.ViewSignalManager.InviteMoreFriendRefreshSignal.Dispatch();

        }
        /// <summary>
        /// 获取月贡献返回
        /// </summary>
        /// <param name="gcRelateLegalMoneyDayRecord"></param>
        private void HandleMessage(GCRelateLegalMoneyDayRecord gcRelateLegalMoneyDayRecord)
        {
            // The reply is stored whole before the view opens, so the record view can read it from
            // PromoteInfo.
            Singleton<PromoteModel>.Instance.PromoteInfo.GCRelateLegalMoneyDayRecord=gcRelateLegalMoneyDayRecord;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.InviteGongXianJiLu });
        }
        /// <summary>
        /// 获取用户提现记录返回
        /// </summary>
        /// <param name="gcRelateLegalMoneyRecord"></param>
        private void HandleMessage(GCRelateLegalMoneyRecord gcRelateLegalMoneyRecord)
        {
            // Stored first for the same reason: the opened record view reads it from PromoteInfo.
            Singleton<PromoteModel>.Instance.PromoteInfo.GCRelateLegalMoneyRecord = gcRelateLegalMoneyRecord;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.InviteRedPacketRecord });
        }
        /// <summary>
        /// 领取奖励返回处理
        /// </summary>
        /// <param name="gcTaskReward"></param>
        private void HandleMessage(GCTaskReward gcTaskReward)
        {
            // Adds rather than replaces, with the int widened to float: a value of 5 on a stored
            // 12.5 gives 17.5.
            Singleton<PromoteModel>.Instance.PromoteInfo.relationLegalMoney += gcTaskReward.value;
            Singleton<PromoteModel>.Instance.PromoteInfo.intListData= gcTaskReward.intListData;
            // 刷新月贡献界面的关联红包钱数量
            Singleton<PromoteSignalManager>.Instance.ViewSignalManager.RefreshMoney.Dispatch(true);
            // Runs after the money and int list are updated, so the listener sees the new values.
            InvokeListener("TaskReward");

        }
        #endregion


        #region 添加调用回调

        /// <summary>
        /// 添加调用回调
        /// </summary>
        /// <param name="msgPath"></param>
        /// <param name="action"></param>
        public void AddListener(string msgPath, Action action)
        {
            // A second AddListener for the same path replaces the first, so only the latest
            // registrant is called.
            if (!msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Add(msgPath, action);
            }
            else
            {
                msgHandleDic[msgPath] = action;
            }
        }
        /// <summary>
        /// 移除回调
        /// </summary>
        /// <param name="msgPath"></param>
        public void RemoveListener(string msgPath)
        {
            // Removing a path that has no listener changes nothing.
            if (msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Remove(msgPath);
            }
        }
        /// <summary>
        /// 调用回调
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msgPath"></param>
        /// <param name="gcBase"></param>
        public void InvokeListener<T>(string msgPath, PromoteGCBase gcBase = null) where T : PromoteGCBase
        {
            // The typed map is tried first, and only when a reply object is given. The direct cast
            // throws InvalidCastException if gcBase is not a T; otherwise the call falls back to
            // the parameterless listener.
            if (msgHandleDicPara.ContainsKey(msgPath) && gcBase != null)
            {
                msgHandleDicPara[msgPath]((T)gcBase);
            }
            else if (msgHandleDic.ContainsKey(msgPath))
            {
                // The null-conditional call skips a null action stored under the key.
                msgHandleDic[msgPath]?.Invoke();
            }
        }
        /// <summary>
        /// 调用回调
        /// </summary>
        /// <param name="msgPath"></param>
        private void InvokeListener(string msgPath)
        {
            // Same lookup as the generic overload without the typed map; an unregistered path does
            // nothing.
            if (msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic[msgPath]?.Invoke();
            }
        }

        /// <summary>
        /// 清除回调函数
        /// </summary>
        private void ClearListener()
        {
            // Empties only the parameterless map; the typed map is left as it is.
            msgHandleDic.Clear();
        }

        #endregion
        /// <summary>
        /// 检查是否发送
        /// </summary>
        /// <returns></returns>
        public bool IsSend()
        {
            // When the module is not initialised, both waiting flags are cleared so an overlay
            // raised earlier does not stay on screen, and false makes the caller abort before
            // raising a new one.
            if (!IsInit)
            {
                if (Singleton<UIModel>.Instance.UIBlockRaycastShow)
                {
                    Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                }
                if (Singleton<UIModel>.Instance.IsShowWaitServerResponse)
                {
                    Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
                }
                return false;
            }
            return true;
        }


        #region 工具类
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC; Convert.ToInt64 rounds the fractional part
            // to the nearest value instead of truncating it, so 1.5 seconds gives 1500.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }
        /// <summary>
        /// md5加密
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static string GetMd5Sign(string _str)
        {
            // Returns the 32-character lowercase hex MD5 of the string's UTF-8 bytes, two digits
            // per byte via "x2", so a byte of 10 becomes "0a".
            var _stringBuilder = new StringBuilder();
            byte[] result = MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(_str));
            for (int i = 0; i < result.Length; i++)
            {
                _stringBuilder.Append(result[i].ToString("x2"));
            }
            return _stringBuilder.ToString();
        }
        #endregion

    }

    


}
