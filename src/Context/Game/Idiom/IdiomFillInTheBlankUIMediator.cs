/*
 * Connects an idiom fill-in-the-blank screen's view to shared view signals and to its click
 * handlers. OnRegister subscribes view methods to global next-level, refresh, chip and progress
 * signals. It then builds a map from each clickable trigger to an action and calls the base
 * registration. OnRemove calls the base removal first, then detaches the same methods and drops
 * the map. Six of the eight button actions play a sound before delegating to the view, so game
 * behaviour stays in the view.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomFillInTheBlankUIMediator : IdiomBaseUIMediator
    {
        /// <summary>
        /// Injected by the container; every subscription below reads it, so it must be set before
        /// OnRegister runs.
        /// </summary>
        [Inject]
        public IdiomFillInTheBlankUIView View { get; set; }
        
        public override void OnRegister()
        {
            // Each AddListener here has a matching RemoveListener in OnRemove with the same target
            // and method, so the delegates compare equal and detach.
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.AddListener(View.NextLevel);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.AddListener(View.Refresh);
            // Subscribes a nested view's method, so RedPacketButtonView must be non-null here and
            // the same object at removal.
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.AddListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankRefreshChipSignal.AddListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.IdiomFillUIRefreshSignal.AddListener(View.RefreshTiLiAndGold);
            SignalManager.ViewSignalManager.RefreshFillProgressAndPercentSignal.AddListener(View.RefreshProgressAndPercent);
            
            // Dictionary initializer entries go through Add, so a null or repeated trigger throws
            // while the map is built.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.CashBtn ,View.CashBtnEvent},
                { View.HeadIcon, View.SettingBtnEvent },
                {
                    View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Closes by the view's own UIName rather than a fixed screen name.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {View.Reset, () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.Restart();
                }},
                {View.Hint,()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.HintEvent();
                }},
                {
                    View.Explain,()=>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ExplainEvent();
                    }
                },
                {View.Deblocking,()=>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.DeblockingEvent();
                    }
                },
                {
                    View.GotoLevel,()=>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.GotoLevelEvent();
                    }
                },
                {
                    View.Phone, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Opens the chip main screen through the singleton's open signal, passing
                        // only the UI name.
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam
                        {
                            UIName = UIDefine.Name.ChipMain
                        });
                    }
                },
            };
            
            // Runs after the assignment, so anything the base registration does with
            // ViewEventTriggerActions sees the filled map.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.RemoveListener(View.NextLevel);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.RemoveListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankRefreshChipSignal.RemoveListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.IdiomFillUIRefreshSignal.RemoveListener(View.RefreshTiLiAndGold);
            SignalManager.ViewSignalManager.RefreshFillProgressAndPercentSignal.RemoveListener(View.RefreshProgressAndPercent);
            // Clearing the map means a later OnRegister rebuilds it from scratch.
            ViewEventTriggerActions = null;
        }
    }
}
