/*
 * Fills one friend slot of the invite screen from the PromoteModel's friend list and wires its
 * three tap targets. Init looks up the FriendInfo for a friends type and index. With no friend it
 * hides the friend block, but the slot can still open sharing. A friend tap waits for the
 * userRelateInfo message before opening the friend info panel. A money tap asks PromoteMessage to
 * collect the money. Refresh redraws the contribution, and PlayTween moves the money badge toward
 * another on-screen point.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
namespace com.bribevex.Context.Game.Promote
{
    public class InviteFriendElementView : UIElementView
    {
        [AutoUIInject(true)] public EventTriggerListener ClickTuDi;
        [AutoUIInject("Friend")] public EventTriggerListener ClickFriend;
        [AutoUIInject("Friend")] public GameObject FriendsGo;
        [AutoUIInject("Friend/Head")] public InviteFriendHeadElementView FriendHead;
        [AutoUIInject("Friend/Name")] public Text Name;
        [AutoUIInject("Friend/GongXian")] public Text GongXian;
        [AutoUIInject("Friend/Money")] public EventTriggerListener ClickMoney;
        [AutoUIInject("Friend/Money")] public Tween MoneyTween;
        [AutoUIInject("Friend/Money")] public RectTransform MoneyRect;
        [AutoUIInject("Friend/Money/Value")] public Text Money;
        [AutoUIInject("Friend/WeiYanZheng")] public GameObject WeiYanZheng;


        PromoteModel _model;
        bool _isHaveRedPacket;
        FriendsType _type;
        FriendInfo _friendInfo;
        int _clickIndex;

        public InviteFriendElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }

        public void Init(FriendsType type, int index)
        {
            // The model is cached here; Refresh depends on it, so Init must run first.
            _model = Singleton<PromoteModel>.Instance;

            _type = type;
            _clickIndex = index;

            _friendInfo = _model.GetFriendInfo(type, index);
            // A null info marks an empty slot, and everything under FriendsGo is hidden.
            bool haveFriend = _friendInfo != null;
            GameObjectHelper.SetActiveSilent(FriendsGo, haveFriend);

            if (haveFriend)
            {
                FriendHead.Init(_friendInfo.weiXinAvatar);
                Name.text = Singleton<PromoteModel>.Instance.GetWeChatName(_friendInfo.weiXinName);

                // ident chooses between the contribution text and the WeiYanZheng marker; only one
                // of the two is active.
                bool ident = _friendInfo.ident;
                GameObjectHelper.SetActiveSilent(GongXian.gameObject, ident);
                GameObjectHelper.SetActiveSilent(WeiYanZheng, !ident);

                if (ident)
                {
                    // todayMoney is in hundredths, so 250 is shown as 2.50.
                    GongXian.SetText(ManagerMediator.TextDict.GetString(TextDictType.InviteJinRiGongXian, (_friendInfo.todayMoney / 100f).ToString("f2")));
                }

                // The money badge appears only when unreadMoney is nonzero; 1234 is shown as
                // 12.34.
                bool isHaveRedPacket = _friendInfo.unreadMoney != 0;
                GameObjectHelper.SetActiveSilent(ClickMoney.gameObject, isHaveRedPacket);
                if (isHaveRedPacket)
                {
                    Money.SetText(ManagerMediator.TextDict.GetString(TextDictType.InviteFriendMoney, (_friendInfo.unreadMoney / 100f).ToString("f2")));
                }
            }

            // This handler is set even for an empty slot, so tapping it opens sharing.
            ClickTuDi.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                _model.OpenShare();
            };

            ClickFriend.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // The listener is added before the request is sent, and it removes itself after
                // its first call, so the info panel opens once for each reply.
                Singleton<PromoteMessage>.Instance.AddListener("userRelateInfo", () =>
                {
                    // The type and index are captured from Init, so the panel shows whichever
                    // friend this slot was last initialised with.
                    _model.OpenFriendInfo(_type, _clickIndex);
                    Singleton<PromoteMessage>.Instance.RemoveListener("userRelateInfo");
                });

                Singleton<PromoteModel>.Instance.SendUserRelateInfoMessage(UIDefine.Name.InviteFriendInfo);
            };

            ClickMoney.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // Only the request is sent; the slot itself is not redrawn here.
                Singleton<PromoteMessage>.Instance.SendRelateLegalMoney();
            };

        }

        /// <summary>
        /// Fetches the info again, hides the money badge and rewrites today's contribution. The
        /// name, head and WeiYanZheng marker are left unchanged.
        /// </summary>
        public void Refresh(FriendsType type, int index)
        {
            _friendInfo = _model.GetFriendInfo(type, index);
            GameObjectHelper.SetActiveSilent(ClickMoney.gameObject, false);
            GongXian.SetText(ManagerMediator.TextDict.GetString(TextDictType.InviteJinRiGongXian, (_friendInfo.todayMoney / 100f).ToString("f2")));
        }

        /// <summary>
        /// Starts a position tween that runs for the given time in seconds, from the badge's
        /// current local position to the world position of rect.
        /// </summary>
        public void PlayTween(RectTransform rect, float time)
        {
            // Converts the target's world position into FriendsGo's local space, so the end point
            // matches the start point taken from MoneyRect.localPosition.
            Vector3 endPos = FriendsGo.transform.InverseTransformPoint(rect.position);

            MoneyTween.ActingType = ActingType.Position;
            MoneyTween.TweenData.Time = time;
            MoneyTween.TweenData.From = MoneyRect.localPosition;
            MoneyTween.TweenData.To = endPos;
            MoneyTween.PerformActing();
        }
    }
}
