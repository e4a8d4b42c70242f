/*
 * Shows one related player's profile: name, level, role and, for any type other than ShiFu,
 * today's and total contribution. The friends type and list index come from the show parameters.
 * An index of -1 selects the parent info from the model instead of a list entry. The texts come
 * from the text dictionary, and the avatar is loaded by the head element.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using com.bribevex.Context.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteFriendInfoUIView : PromoteBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Info/Friend")] public RectTransform Friend;
        [AutoUIInject("Panel/Info/Friend/Head")] public InviteFriendHeadElementView Head;
        [AutoUIInject("Panel/Info/Friend/Name")] public Text Name;
        [AutoUIInject("Panel/Info/Friend/Level")] public Text Level;
        [AutoUIInject("Panel/Info/Friend/ShenFen")] public Text ShenFen;
        [AutoUIInject("Panel/Info/GongXian")] public GameObject GongXian;
        [AutoUIInject("Panel/Info/GongXian/JinRi")] public Text JinRi;
        [AutoUIInject("Panel/Info/GongXian/Total")] public Text Total;

        FriendsType _type;
        int _index;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            // Missing parameters default to ShiFu and -1, which together show the parent.
            _type = ShowParams.GetParam<FriendsType>(0, FriendsType.ShiFu);
            _index = ShowParams.GetParam<int>(1, -1);

            // For ShiFu the contribution block is hidden and the friend block sits at y 0; for
            // other types it is placed at y 65.
            Friend.anchoredPosition = new Vector2(0, _type == FriendsType.ShiFu ? 0 : 65);
            GameObjectHelper.SetActiveSilent(GongXian, _type != FriendsType.ShiFu);

            FriendInfo info;
            if (_index != -1)
            {
                info = Model.GetFriendInfo(_type, _index);
            }
            else
            {
                // This branch is used whenever no index was passed, whatever the type.
                info = Model.PromoteInfo.inviteInfo.parentInfo;
            }

            string name = info.weiXinName;

            string url = info.weiXinAvatar;
            // The level shown is the info's videoCount.
            int level = info.videoCount;

            Name.text = Model.GetWeChatName(name);
            Level.text = ManagerMediator.TextDict.GetString(TextDictType.InviteFriendLevel, level);
            // Amounts are in hundredths and shown to two places, so a money of 12345 becomes
            // 123.45.
            JinRi.text = ManagerMediator.TextDict.GetString(TextDictType.InviteJinRiGongXian1, (info.todayMoney / 100f).ToString("f2"));
            Total.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTotalGongXian, (info.money / 100f).ToString("f2"));
            ShenFen.text = ManagerMediator.TextDict.GetString(TextDictType.InviteFriendShenFen, GetShenFen());

            Head.Init(url);
        }

        /// <summary>
        /// Maps the three listed friend types to their dictionary text; any other type yields an
        /// empty string.
        /// </summary>
        public string GetShenFen()
        {
            string shenFen = "";
            switch (_type)
            {
                case FriendsType.ShiFu:
                    shenFen = ManagerMediator.TextDict.GetString(TextDictType.InviteShiFu);
                    break;
                case FriendsType.TuDi:
                    shenFen = ManagerMediator.TextDict.GetString(TextDictType.InviteTuDi);
                    break;
                case FriendsType.TuSun:
                    shenFen = ManagerMediator.TextDict.GetString(TextDictType.InviteTuSun);
                    break;
            }

            return shenFen;
        }
    }
}
