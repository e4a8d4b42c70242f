/*
 * Mediator for the sign-in screen. On register it hooks the view's click signal and maps the quit
 * listener to a button sound plus closing this screen, and the sign-in listener to the view's
 * QianDaoEvent. On remove it undoes both.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomQianDaoUIMediator : IdiomBaseUIMediator
    {
        #region Public Properties

        [Inject]
        public IdiomQianDaoUIView View { get; set; }

        #endregion

        #region 方法

        #region 继承

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.btnQianDao, View.QianDaoEvent},
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Mirrors OnRegister in reverse order: the base cleanup runs first, then the signal
            // listener and the action map are dropped.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }

        #endregion

        #endregion
    }
}
