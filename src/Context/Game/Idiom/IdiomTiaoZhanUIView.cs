/*
 * Runs the entry panel of the TiaoZhan mode. On show it picks which of Start, ShowVideo, Continue
 * and Finish are visible from TiaoZhanTimes and TiaoZhanUseTime. Starting fresh reports a reward
 * and opens the IdiomGetTiShi panel. Resuming opens the main panel. Either way, this panel then
 * closes.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using strange.extensions.mediation.api;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Quit;

        [AutoUIInject("Panel/ShowVideo")]
        public EventTriggerListener ShowVideo;

        [AutoUIInject("Panel/Start")]
        public EventTriggerListener StartTiaoZhan;

        [AutoUIInject("Panel/Continue")]
        public EventTriggerListener Continue;

        [AutoUIInject("Panel/Finish")]
        public EventTriggerListener Finish;

        IdiomActivity _activity;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            _activity = Model.IdiomActivity;

            // No passes and no time gives Start; 1 or 2 passes with no time in progress gives
            // ShowVideo; time in progress below 3 passes gives Continue; 3 or more passes gives
            // Finish. For example, TiaoZhanTimes 1 with TiaoZhanUseTime 0 shows only ShowVideo.
            GameObjectHelper.SetActiveSilent(StartTiaoZhan.gameObject, _activity.TiaoZhanTimes == 0 && _activity.TiaoZhanUseTime == 0);
            GameObjectHelper.SetActiveSilent(ShowVideo.gameObject, _activity.TiaoZhanTimes > 0 && _activity.TiaoZhanTimes < 3 && _activity.TiaoZhanUseTime == 0);
            GameObjectHelper.SetActiveSilent(Continue.gameObject, _activity.TiaoZhanTimes < 3 && _activity.TiaoZhanUseTime != 0);
            GameObjectHelper.SetActiveSilent(Finish.gameObject, _activity.TiaoZhanTimes >= 3);
        }

        public void ShowVideoEvent()
        {
            // A finished video starts the mode just as the Start button does; a failed one only
            // closes this panel.
            IdiomSDKManager.ShowVideo(StartTiaoZhanEvent, ShowVideoFail);
        }

        public void StartTiaoZhanEvent()
        {
            // Zero used time means no level is in progress, since PlayRight resets it to 0 after
            // each pass.
            if (_activity.TiaoZhanUseTime == 0)
            {
                AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanStart");

                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetTiShi });
            }
            else
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomTiaoZhanMain });
            }

            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        void ShowVideoFail()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
}
