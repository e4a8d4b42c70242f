/*
 * Shows the panel that comes before the IdiomTiaoZhanMain panel. On show it asks the model for its
 * native and interstitial content, and on hide it reloads the SDK's native view. A successful
 * reward video grants two TiaoZhanTiShiTimes and opens the main panel. A failed video only closes
 * this panel, so the main panel is not opened.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using strange.extensions.mediation.api;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetTiShiUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/TiaoGuo")]
        public EventTriggerListener TiaoGuo;

        [AutoUIInject("Panel/GetTiShi")]
        public EventTriggerListener GetTiShi;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            Model.ShowNative(300);
            Model.ShowInterstitialPic("GetTiShiPicAD");
        }

        protected override void OnHide()
        {
            base.OnHide();

            // The model's flag is cleared first; then, when the SDK reports a native view as
            // shown, it is cleaned and a fresh one is loaded.
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        public void ShowVideoEvent()
        {
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail);
        }

        public void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanGetTiShi");

            Model.IdiomActivity.TiaoZhanTiShiTimes = 2;
            OpenUI();
        }

        public void OpenUI()
        {
            // Opens the main panel before closing this one; both the TiaoGuo button and a
            // successful video end here.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomTiaoZhanMain });

            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        void ShowVideoFail()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
}
