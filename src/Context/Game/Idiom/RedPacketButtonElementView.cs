/*
 * Controls the red-packet button pair: a GetCash button and a GetAD icon that shakes. Init must
 * run before Refresh, because Refresh plays or pauses the getADAnim sequence that Init builds.
 * Init sets the starting visibility, builds a paused looping shake and routes both clicks to
 * RedPacketManager. Refresh does nothing until RedPacketManager.IsInitSuccess is set. When it
 * runs, it can flash RedPacketAnimation for 1.3 s. When IsRefreshButton is set, it shows one of
 * the two buttons based on isHaveRedCash, copies the cash text and starts or stops the shake.
 */
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using com.bribevex.Common;
using DG.Tweening;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Options for Refresh: whether to flash the red-packet animation and whether to update the
    /// buttons.
    /// </summary>
    public class RedPacketButtonParameter
    {
        /// <summary>
        /// 是否可以播放红包动画
        /// </summary>
        public bool IsCanPlayRedPacketAnimation;
        /// <summary>
        /// 是否刷新红包按钮
        /// </summary>
        public bool IsRefreshButton;
    }

    public class RedPacketButtonElementView : UIElementView
    {
        private Sequence getADAnim;
        /// <summary>
        /// Shake angle in degrees; each step rotates to an absolute angle of -30 or +15.
        /// </summary>
        private const float animEuler = 30;
        /// <summary>
        /// Seconds per shake step: seven steps take 0.35 s, and with the 1 s interval each loop
        /// lasts 1.35 s.
        /// </summary>
        private const float animTime = 0.05f;

        /// <summary>
        /// 领取红包按钮
        /// </summary>
        [AutoUIInject("GetCash")]
        public EventTriggerListener GetCash;


        /// <summary>
        /// 看广告获取红包金额按钮
        /// </summary>
        [AutoUIInject("GetAD/Icon")]
        public EventTriggerListener GetAD;

        [AutoUIInject("GetAD/Icon")]
        public Image GetADIcon;

        /// <summary>
        /// 红包金额
        /// </summary>
        [AutoUIInject("GetCash/Text")]
        public Text GetCashText;

        /// <summary>
        /// 红包动画
        /// </summary>
        [AutoUIInject("RedPacketAnimation")]
        public GameObject RedPacketAnimation;

        public RedPacketButtonElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(RedPacketButtonParameter parameter)
        {
            if (RedPacketManager.IsInitSuccess)
            {
                // The flash needs both the flag and available red cash, and it runs even when
                // IsRefreshButton is false.
                if (parameter.IsCanPlayRedPacketAnimation && RedPacketManager.Instance.isHaveRedCash)
                {
                    RedPacketAnimation.SetActiveSilent(true);
                    ManagerMediator.TaskQueueManager.DelayAction(()=> { RedPacketAnimation.SetActiveSilent(false); }, 1.3f);
                }

                if (!parameter.IsRefreshButton) { return; }

                var isHaveRedCash = RedPacketManager.Instance.isHaveRedCash;
                // Exactly one of the two is visible: GetCash when there is no red cash, the GetAD
                // group when there is.
                GetCash.gameObject.SetActiveSilent(!isHaveRedCash);
                GetAD.transform.parent.gameObject.SetActiveSilent(isHaveRedCash);
                GetCashText.text = RedPacketManager.Instance.cashNum.text;

                if (RedPacketManager.Instance.isHaveRedCash)
                    getADAnim.Play();
                else
                    getADAnim.Pause();

            }
        }

        public void Init()
        {
            // The whole element is hidden when IsNextVersion is true or IdiomModel.IsHaveADNoRed
            // is set.
            Transform.gameObject.SetActiveSilent(!ConfigManager.AppInfoConfig.IsNextVersion() && !Singleton<IdiomModel>.Instance.IsHaveADNoRed);
            GetCash.gameObject.SetActiveSilent(false);
            GetAD.transform.parent.gameObject.SetActiveSilent(false);
            RedPacketAnimation.SetActiveSilent(false);
            getADAnim = DOTween.Sequence();

            //顺时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            //逆时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler * 0.5f), animTime));
            //顺时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            //逆时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler * 0.5f), animTime));
            //顺时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            //逆时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler * 0.5f), animTime));
            //顺时针摇晃
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler * 11 / 30), animTime));

            getADAnim.AppendInterval(1);
            // -1 loops forever, and Restart jumps back to the first step each time.
            getADAnim.SetLoops(-1, LoopType.Restart);
            // Stays paused until Refresh finds red cash.
            getADAnim.Pause();


            GetCash.OnClickDelegate = (go, eventData) =>
            {
                //领取红包奖励
                RedPacketManager.Instance.GetCashHandler();
            };

            GetAD.OnClickDelegate = (go, eventData) =>
            {
                RedPacketManager.Instance.GetADHandler(isClick: true);
            };
        }
    }
}
