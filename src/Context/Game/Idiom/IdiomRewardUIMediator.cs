/*
 * Mediator for the reward screen. It hooks the view's click signal and maps the close listener to
 * a button sound plus claiming the reward once, and the Ok listener to the view's
 * watch-a-video-for-double flow. OnRemove releases the listener and the map after the base
 * cleanup.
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
    public class IdiomRewardUIMediator : IdiomBaseUIMediator
    {
        #region Public Properties

        [Inject]
        public IdiomRewardUIView View { get; set; }

        #endregion

        #region 方法

        #region 继承

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Quit does more than dismiss: it calls GetJiangLi with its default multiplier of 1,
            // so the item is still granted.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.GetJiangLi(); } },
                { View.Ok, () => { View.ShowVideoEvent(); } },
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
