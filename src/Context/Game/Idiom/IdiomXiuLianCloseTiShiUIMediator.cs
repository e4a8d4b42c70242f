/*
 * Mediator for the prompt shown when leaving practice. It hooks the view's click signal and maps
 * Close to the close sound plus the view's CloseUI, and Continue to the button sound plus
 * ContinueEvent. OnRemove runs the base cleanup and then releases both.
 */
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianCloseTiShiUIMediator : IdiomBaseUIMediator
    {
        #region Public Properties

        [Inject]
        public IdiomXiuLianCloseTiShiUIView View { get; set; }

        #endregion

        #region 方法

        #region 继承

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Close is more than a dismiss: CloseUI advances the practice level and also closes
            // the practice screen.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Close, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close);View.CloseUI(); } },
                { View.Continue, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.ContinueEvent(); } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }

        #endregion

        #endregion
    }
}
