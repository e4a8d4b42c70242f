/*
 * Connects the success screen shown after a fill-in-the-blank level to shared view signals and to
 * its buttons. OnRegister subscribes the view's Refresh, GetWordReward and
 * RefreshProgressAndPercent to three signals and builds the button-to-action map before calling
 * base.OnRegister. OnRemove calls base.OnRemove first, then drops the same listeners and the map.
 * Several buttons close this screen and, when they are active, the game or challenge screens
 * behind it. Closing the explanation panel or cancelling the promotion also shows native and
 * interstitial ads.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomFillInTheBlankSuccessUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomFillInTheBlankSuccessUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Each AddListener here has a matching RemoveListener in OnRemove; without that
            // pairing the view would keep reacting to signals after removal.
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.AddListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.AddListener(View.GetWordReward);
            SignalManager.ViewSignalManager.RefreshFillSuccessProgressAndPercentSignal.AddListener(View.RefreshProgressAndPercent);
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>
            {
                { View.Home,delegate () {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    // Home closes this screen and also the fill-in-the-blank and challenge main
                    // screens, each only if it is active.
                    if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlank))
                    {
                        UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomFillInTheBlank);
                    }
                    if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomTiaoZhanMain))
                    {
                        UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomTiaoZhanMain);
                    }
                } },
                {View.NextLevel,delegate () {ManagerMediator.AudioManager.PlayAudio(AudioId.Button);View.NextLevelEvent(); } },
                {View.PromotePopupSure,delegate ()
                    {
                        // Accepting the promotion closes this screen and the fill-in-the-blank
                        // screen, without the active check that Home uses.
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomFillInTheBlank);
                    }
                },
                {View.PromotePopupCancel,delegate ()
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Cancelling only hides the popup and its mask; the ads appear only when
                        // readyNative returns true.
                        View.PromotePopup.SetActiveSilent(false);
                        View.Mask.SetActiveSilent(false);
                        if (IdiomSDKManager.readyNative())
                        {
                            Model.ShowNative(300);
                            Model.ShowInterstitialPic("IdiomPromotePopupPicAD");
                        }
                    }
                },
                { View.IdiomExplainView.Cancel,delegate ()
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Closing the explanation hides the panel and its mask, then shows the
                        // native ad and an interstitial without checking readyNative.
                        View.IdiomExplainView.RectTransform.gameObject.SetActiveSilent(false);
                        View.IdiomExplainMask.SetActiveSilent(false);
                        Model.ShowNative(300);
                        Model.ShowInterstitialPic("IdiomExplainPicAD");
                    }
                },
                { View.Continue,delegate () { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.ContinueEvent(); } },
                { View.Finish,delegate () {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    // Finish closes this screen and, if active, the challenge main screen, but
                    // leaves the fill-in-the-blank screen open.
                    if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomTiaoZhanMain))
                    {
                        UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.IdiomTiaoZhanMain);
                    }

                } },
                { View.CloseRewardYuanBao,delegate () { ManagerMediator.AudioManager.PlayAudio(AudioId.Button);View.CloseRewardYuanBaoEvent(); } },
                { View.CashBtn,delegate () {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                     // The cash button opens the TiXian UI and leaves this screen open.
                     Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.TiXian
                });
                } }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // These are the three signals subscribed in OnRegister, removed after base.OnRemove.
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.RemoveListener(View.GetWordReward);
            SignalManager.ViewSignalManager.RefreshFillSuccessProgressAndPercentSignal.RemoveListener(View.RefreshProgressAndPercent);
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
