/*
 * Reward screen that shows one item and grants it when the player leaves. InitAfterShow reads the
 * item id and count from the show parameters, asks the model for a native ad and an interstitial,
 * and fills the title and icon from the item table. GetJiangLi clears the model's random-reward
 * state, adds count times a multiplier, closes the screen and shows a prompt. A finished video
 * calls it with 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;


namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRewardUIView : IdiomBaseUIView
    {
        #region 字段

        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/Title")]
        public Text Title;
        [AutoUIInject("Panel/Icon")]
        public Image Icon;
        [AutoUIInject("Panel/Ok")]
        public EventTriggerListener Ok;

        private int _id;
        private int _count;
        private TableTemplateItem _template;

        #endregion

        #region 方法

        #region 继承

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Parameter 0 is the item id and parameter 1 is the count. Both default to 0 when
            // absent.
            this._id = ShowParams.GetParam(0, 0);
            this._count = ShowParams.GetParam(1, 0);
            Model.ShowNative(300);
            Model.ShowInterstitialPic("IdiomRewardPicAD", null);
            _template = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(this._id);
            // With no item row, the title, icon and sound are skipped.
            if (_template == null)
            {
                return;
            }
            // The title is the localized obtained-text formatted with the count, followed by the
            // item name.
            Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, _count) + _template.Name;
            RSpriteLoader.SetSprite(Icon, _template.BigSpriteId, true);
            ManagerMediator.AudioManager.PlayAudio(AudioId.ItemGet);
        }

        protected override void OnHide()
        {
           base.OnHide();
            // Hiding drops the native-ad request. If a native ad is showing, it is cleared and the
            // next one is loaded.
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        #endregion


        #region 对外方法

        public void GetJiangLi(int count = 1)
        {
            Singleton<IdiomModel>.Instance.RandomRewardItemId = -1;
            Singleton<IdiomModel>.Instance.HasRandomReward = false;
            // count multiplies the stored count. With _count 5, the close button grants 5 and a
            // finished video grants 10. The prompt shows the same product.
            Model.AddItem(_id, _count * count);
            Singleton<IdiomModel>.Instance.HideRandomReward();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.HuoDe, this._count * count) + _template.Name);
        }

        /// <summary>
        /// 看广告双倍领取
        /// </summary>
        public void ShowVideoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail);
        }

        public void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "QiPao");
            // The rewarded view is reported before the double grant.
            GetJiangLi(2);
        }

        /// <summary>
        /// A failed or skipped video grants nothing and leaves the screen open.
        /// </summary>
        public void ShowVideoFail()
        {

        }

        #endregion

        #endregion
    }
}
