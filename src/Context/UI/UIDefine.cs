/*
 * Names every screen the game can show and ties each name to its view class and prefab slot, so
 * the rest of the UI code can refer to a screen by an enum value. Name lists 57 screens, while
 * NameDefineDict holds 51 entries; BeginnerGuide, CreateHuman, HallMain, LanguageSwitch,
 * LoginChooseServer and EditorBuilder have no entry. A lookup of one of those six by TryGetValue
 * misses, and the indexer throws KeyNotFoundException. Every GameObject half in the table starts
 * out null. TypeNameDict builds the reverse map from view class back to Name on its first read and
 * keeps it for later reads. OpenType records whether a screen covers the whole display or pops up
 * over it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI定义
    /// </summary>
    public static class UIDefine
    {
        /// <summary>
        /// UI名字，要加界面名字只需要在此配置下
        /// </summary>
        public enum Name
        {
            /// <summary>
            /// 新手流程
            /// </summary>
            BeginnerGuide,
            /// <summary>
            /// 创建角色
            /// </summary>
            CreateHuman,
            /// <summary>
            /// 棋牌主界面
            /// </summary>
            ChipMain,
            /// <summary>
            /// 主城界面
            /// </summary>
            HallMain,
            /// <summary>
            /// 成语主界面
            /// </summary>
            IdiomMain,
            /// <summary>
            /// 成语填空
            /// </summary>
            IdiomFillInTheBlank,
            /// <summary>
            /// 终于找到了
            /// </summary>
            IdiomFillInTheBlankSuccess,
            /// <summary>
            /// 购买批语
            /// </summary>
            IdiomBuy,
            /// <summary>
            /// 获取体力
            /// </summary>
            IdiomGetTiLi,
            /// <summary>
            /// 角色升级
            /// </summary>
            IdiomRoleLevelUp,
            /// <summary>
            /// 角色详细信息
            /// </summary>
            IdiomRoleInfo,
            /// <summary>
            /// 获得奖励提示
            /// </summary>
            IdiomGetSomethingSuccess,
            /// <summary>
            /// 收集仙友
            /// </summary>
            IdiomXianYouTuJian,
            /// <summary>
            /// 双休仙友信息
            /// </summary>
            IdiomXianYouInfo,
            /// <summary>
            /// 巡仙场景
            /// </summary>
            IdiomXunXian,
            /// <summary>
            /// 获得提示
            /// </summary>
            IdiomGetTiShi,
            /// <summary>
            /// 闯关成功
            /// </summary>
            IdiomTiaoZhan,
            /// <summary>
            /// 闯关主界面
            /// </summary>
            IdiomTiaoZhanMain,
            /// <summary>
            /// 修炼场景
            /// </summary>
            IdiomXiuLian,
            /// <summary>
            /// 修炼结算界面
            /// </summary>
            IdiomXiuLianEnd,
            /// <summary>
            /// 修炼说明界面
            /// </summary>
            IdiomXiuLianExplain,
            /// <summary>
            /// 活动界面
            /// </summary>
            IdiomActivity,
            /// <summary>
            /// 典故界面
            /// </summary>
            IdiomDianGu,
            /// <summary>
            /// 典故详细界面
            /// </summary>
            IdiomDianGuInfo,
            /// <summary>
            /// 修炼页签底部关闭提示界面
            /// </summary>
            IdiomXiuLianCloseTiShi,
            /// <summary>
            /// 福袋奖励界面
            /// </summary>
            IdiomReward,
            /// <summary>
            /// 签到界面
            /// </summary>
            IdiomQianDao,
            /// <summary>
            /// 防沉迷宣誓界面
            /// </summary>
            AntiAddiction,
            /// <summary>
            /// 实名认证界面
            /// </summary>
            RealNameAuthentication,
            /// <summary>
            /// 隐私协议界面
            /// </summary>
            PrivateAgreement,
            /// <summary>
            /// 红包提现记录
            /// </summary>
            RedPacketTiXianJiLu,
            /// <summary>
            /// 红包提现
            /// </summary>
            RedPacketTiXian,
            /// <summary>
            /// 语言切换
            /// </summary>
            LanguageSwitch,
            /// <summary>
            /// 登录
            /// </summary>
            Login,
            /// <summary>
            /// 选择服务器
            /// </summary>
            LoginChooseServer,
            /// <summary>
            /// 弹出框
            /// </summary>
            MessageBox,
            /// <summary>
            /// 弹出框
            /// </summary>
            MessageBox1,
            /// <summary>
            /// 弹出框
            /// </summary>
            MessageBox2,
            /// <summary>
            /// 两个按钮弹出框
            /// </summary>
            MessageBox3,
            /// <summary>
            /// 输入
            /// </summary>
            MessageTextBox,
            /// <summary>
            /// 弹出购买框
            /// </summary>
            MessageBoxBuy,
            /// <summary>
            /// 弹出登陆框
            /// </summary>
            MessageBoxConnection,
            /// <summary>
            /// 加载
            /// </summary>
            SceneLoading,
            /// <summary>
            /// 提现界面
            /// </summary>
            TiXian,
            /// <summary>
            /// 红包记录界面
            /// </summary>
            RedPackRecord,
            /// <summary>
            /// 红包领取界面
            /// </summary>
            GetHongBao,
            /// <summary>
            /// 设置界面
            /// </summary>
            Setting,

            /// <summary>
            /// 邀请提现界面
            /// </summary>
            InviteCashOut,

            /// <summary>
            /// 邀请好友信息界面
            /// </summary>
            InviteFriendInfo,

            /// <summary>
            /// 邀请贡献记录界面
            /// </summary>
            InviteGongXianJiLu,
            /// <summary>
            /// 邀请规则说明界面
            /// </summary>
            InviteGuiZeShuoMing,
            /// <summary>
            /// 邀请好友获取更多福利界面
            /// </summary>
            InviteMoreFriends,
            /// <summary>
            /// 我的福利界面
            /// </summary>
            InviteRedPacketRecord,
            /// <summary>
            /// 邀请好友界面
            /// </summary>
            Invite,
            /// <summary>
            /// 我要招募界面
            /// </summary>
            InviteZhaoMuHaoYou,
            /// <summary>
            /// 分享界面
            /// </summary>
            Share,

            /// <summary>
            /// UIEditor用
            /// </summary>
            EditorBuilder
        }

        /// <summary>
        /// 打开方式
        /// </summary>
        public enum OpenType
        {
            /// <summary>
            /// Members take implicit values in order, FullScreen 0 and PopUp 1, so a field of this
            /// type that is never set, or default(OpenType), reads as FullScreen. Name members are
            /// numbered the same way from BeginnerGuide 0, CreateHuman 1, ChipMain 2 onward, so
            /// inserting a member in the middle shifts the number of every member after it.
            /// </summary>
            FullScreen,  //全屏
            /// <summary>
            /// New open types are safest added after this member, because that keeps the numbers of
            /// FullScreen and PopUp unchanged.
            /// </summary>
            PopUp,  //弹出
        }
        /// <summary>
        /// 名字对应为一个类型和一个预制
        /// </summary>
        public static readonly IDictionary<Name, KeyValuePair<Type, GameObject>> NameDefineDict = new Dictionary<Name, KeyValuePair<Type, GameObject>>()
        {
            {  Name.ChipMain,new KeyValuePair<Type,GameObject>(typeof(Game.Activity.ChipMainUIView),null)},
            {  Name.IdiomMain,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomMainUIView),null)},
            {  Name.IdiomFillInTheBlank,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomFillInTheBlankUIView),null)},
            {  Name.IdiomFillInTheBlankSuccess,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomFillInTheBlankSuccessUIView),null)},
            {  Name.IdiomBuy,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomBuyUIView),null)},
            {  Name.IdiomGetTiLi,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomGetTiLiUIView),null)},
            {  Name.IdiomGetSomethingSuccess,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomGetSomethingSuccessUIView),null)},
            {  Name.IdiomRoleLevelUp,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomRoleLevelUpUIView),null)},
            {  Name.IdiomRoleInfo,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomRoleInfoUIView),null)},
            {  Name.IdiomXianYouTuJian,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXianYouTuJianUIView),null)},
            {  Name.IdiomXianYouInfo,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXianYouInfoUIView),null)},
            {  Name.IdiomXunXian,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXunXianUIView),null)},
            {  Name.IdiomTiaoZhan,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomTiaoZhanUIView),null)},
            {  Name.IdiomTiaoZhanMain,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomTiaoZhanMainUIView),null)},
            {  Name.IdiomGetTiShi,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomGetTiShiUIView),null)},
            {  Name.IdiomXiuLian,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXiuLianUIView),null)},
            {  Name.IdiomXiuLianEnd,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXiuLianEndUIView),null)},
            {  Name.IdiomXiuLianExplain,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXiuLianExplainUIView),null)},
            {  Name.IdiomActivity,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomActivityUIView),null)},
            {  Name.IdiomDianGu,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomDianGuUIView),null)},
            {  Name.IdiomDianGuInfo,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomDianGuInfoUIView),null)},
            {  Name.IdiomXiuLianCloseTiShi,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomXiuLianCloseTiShiUIView),null)},
            {  Name.IdiomReward,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomRewardUIView),null)},
            {  Name.IdiomQianDao,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.IdiomQianDaoUIView),null)},
            {  Name.AntiAddiction,new KeyValuePair<Type,GameObject>(typeof(Game.Player.AntiAddictionUIView),null)},
            {  Name.RedPacketTiXianJiLu,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.RedPacketTiXianJiLuUIView),null)},
            {  Name.RedPacketTiXian,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.RedPacketTiXianUIView),null)},
            {  Name.RealNameAuthentication,new KeyValuePair<Type,GameObject>(typeof(Game.Player.RealNameAuthenticationUIView),null)},
            {  Name.PrivateAgreement,new KeyValuePair<Type,GameObject>(typeof(Game.Player.PrivateAgreementUIView),null)},
            {  Name.Login,new KeyValuePair<Type,GameObject>(typeof(Game.Login.LoginUIView),null)},
            {  Name.MessageBox,new KeyValuePair<Type,GameObject>(typeof(global::MessageBoxUIView),null)},
            {  Name.MessageBox1,new KeyValuePair<Type,GameObject>(typeof(global::MessageBox1UIView),null)},
            {  Name.MessageBox2,new KeyValuePair<Type,GameObject>(typeof(global::MessageBox2UIView),null)},
            {  Name.MessageBox3,new KeyValuePair<Type,GameObject>(typeof(global::MessageBox3UIView),null)},
            {  Name.MessageTextBox,new KeyValuePair<Type,GameObject>(typeof(global::MessageTextBoxUIView),null)},
            {  Name.MessageBoxBuy,new KeyValuePair<Type,GameObject>(typeof(global::MessageBoxBuyUIView),null)},
            {  Name.MessageBoxConnection,new KeyValuePair<Type,GameObject>(typeof(global::MessageBoxConnectionUIView),null)},
            {  Name.SceneLoading,new KeyValuePair<Type,GameObject>(typeof(Game.Scene.SceneLoadingUIView),null)},
            {  Name.TiXian,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.TiXianUIView),null)},
            {  Name.RedPackRecord,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.RedPackRecordUIView),null)},
            {  Name.GetHongBao,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.GetHongBaoUIView),null)},
            {  Name.Setting,new KeyValuePair<Type,GameObject>(typeof(Game.Idiom.SettingUIView),null)},
            {  Name.InviteCashOut,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteCashOutUIView),null)},
            {  Name.InviteFriendInfo,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteFriendInfoUIView),null)},
            {  Name.InviteGongXianJiLu,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteGongXianJiLuUIView),null)},
            {  Name.InviteGuiZeShuoMing,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteGuiZeShuoMingUIView),null)},
            {  Name.InviteMoreFriends,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteMoreFriendsUIView),null)},
            {  Name.InviteRedPacketRecord,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteRedPacketRecordUIView),null)},
            {  Name.Invite,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteUIView),null)},
            {  Name.InviteZhaoMuHaoYou,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.InviteZhaoMuHaoYouUIView),null)},
            {  Name.Share,new KeyValuePair<Type,GameObject>(typeof(Game.Promote.ShareUIView),null)},
       };

        /// <summary>
        /// Cache behind TypeNameDict. It is null until the property is first read and is never
        /// reset here, so once built it lasts for the life of the static class.
        /// </summary>
        private static IDictionary<Type, Name> _typeNameDict;
        /// <summary>
        /// Reverse lookup from a view class to its screen name, for example
        /// typeof(Game.Login.LoginUIView) gives Name.Login. It is derived from NameDefineDict, so
        /// it covers only the 51 names that have an entry there. Each view type in the shown table
        /// is distinct, so every entry maps back to its own name.
        /// </summary>
        public static IDictionary<Type, Name> TypeNameDict
        {
            // Work is done lazily, so the table is walked only on the first read. Every read after
            // that costs one null check.
            get
            {
                // Once the map exists, it is returned as is. Entries added to or removed from
                // NameDefineDict after this point do not show up here, because the readonly field
                // only fixes the reference and the dictionary it points to can still change.
                if (null != _typeNameDict)
                {
                    // Every caller after the first receives this same instance and does not get a
                    // fresh copy.
                    return _typeNameDict;
                }
                // The map starts empty and is filled in the order NameDefineDict enumerates its
                // pairs. That order decides which name wins if two names share a view type.
                _typeNameDict = new Dictionary<Type, Name>();
                // For each pair, pair.Key is the screen Name and pair.Value.Key is the view Type.
                // The GameObject half, pair.Value.Value, plays no part in the reverse map.
                foreach (KeyValuePair<Name, KeyValuePair<Type, GameObject>> pair in NameDefineDict)
                {
                    // This check is needed because Dictionary.Add throws ArgumentException on a
                    // repeated key. A second name with the same view type would otherwise abort
                    // the whole build and leave the cache half filled.
                    if (_typeNameDict.ContainsKey(pair.Value.Key))
                    {
                        // The repeated Type is passed to Common.LogManager.LogError, so the clash
                        // gets reported rather than disappearing without a trace.
                        Common.LogManager.LogError(pair.Value.Key);
                        // The later name is skipped, so the first name enumerated keeps the type.
                        // The skipped name can still be looked up forward in NameDefineDict but
                        // cannot be reached from its type.
                        continue;
                    }
                    // As an example, the pair (Name.Share, (typeof(Game.Promote.ShareUIView),
                    // null)) adds typeof(Game.Promote.ShareUIView) mapped to Name.Share.
                    _typeNameDict.Add(pair.Value.Key, pair.Key);
                }
                // Hands back the cached map. It is a plain mutable Dictionary, so an Add or Remove
                // made by any caller changes what every later reader sees.
                return _typeNameDict;
            }
        }
    }
}
