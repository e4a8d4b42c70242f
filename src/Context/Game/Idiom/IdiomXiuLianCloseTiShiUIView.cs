/*
 * Prompt shown when leaving practice, offering two choices: end practice, or watch a video to keep
 * going. InitAfterShow takes the practice screen from show parameter 0. CloseUI moves the activity
 * to the next practice level, clears the used time, saves, and closes both the prompt and the
 * practice screen. A finished video instead re-initialises the practice screen and restarts its
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianCloseTiShiUIView : IdiomBaseUIView
    {
        #region 字段

        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Close;//关闭
        [AutoUIInject("Panel/Continue")]
        public EventTriggerListener Continue;//继续进入
        private IdiomXiuLianUIView _view;

        #endregion

        #region 方法

        #region 继承

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The practice view passed in when the prompt opens is kept so that a finished video
            // can restart it.
            _view = ShowParams.GetParam<IdiomXiuLianUIView>(0);
        }
        #endregion


        #region 对外方法
        public void CloseUI()
        {
            // The level is raised, CurrentXiuLianLevel is called with null and the used time is
            // cleared before saving, so the saved record already holds the next level.
            Model.IdiomActivity.XiuLianLevel++;
            Model.IdiomActivity.CurrentXiuLianLevel(null);
            Model.IdiomActivity.XiuLianUseTime= 0;
            Model.IdiomActivity.SaveData();

            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            // The practice screen is closed only if it is still active.
            if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomXiuLian))
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLian);
            }
        }

        public void ContinueEvent()
        {
            // A failed video does nothing and leaves the prompt open.
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail);
        }

        private void ShowVideoFail()
        {

        }

        private void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "xiuLianCloseTiShi");
            // InitData(true) and then StartTime restart the practice screen before the prompt
            // closes. The level is not advanced on this path.
            _view.InitData(true);
            _view.StartTime();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        #endregion

        #endregion
    }
}
