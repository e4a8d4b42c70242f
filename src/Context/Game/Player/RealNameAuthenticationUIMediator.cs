/*
 * Mediator for the real-name authentication popup. On register it routes the view's clicks to
 * OnClick and keys four controls to actions. On remove it detaches the listener and drops the map.
 * Sure checks the typed name and ID number locally and then hands them to AntiAddictionManager. It
 * closes the popup and restarts the manager only when the result is success. Cancel branches on
 * the manager's state to decide whether the anti-addiction popup opens after this one closes.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Player
{
    public class RealNameAuthenticationUIMediator : PlayerBaseUIMediator
    {
        [Inject]
        public RealNameAuthenticationUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Cancel,()=>{
                        UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
                        // For example, in anti-addiction state on a later popup, this one closes
                        // and the anti-addiction popup opens. On the first popup, or outside that
                        // state, it only closes.
                        if(Singleton<AntiAddictionManager>.Instance.IsAntiAddictionState && !Singleton<AntiAddictionManager>.Instance.IsFirstPopupRealnameAuthentication)
                        {
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                            UISignalManager.OpenUISignal.Dispatch(new UI.OpenUICommand.CommandParam()
                            {
                                UIName = UI.UIDefine.Name.AntiAddiction
                            });
                        }
                        else
                        {
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        }
                        // The flag is cleared after either branch, so every later Cancel takes the
                        // not-first path.
                        Singleton<AntiAddictionManager>.Instance.IsFirstPopupRealnameAuthentication = false;
                    }},
                { View.Sure,()=>{
                        // Only null or empty is rejected here, so a name made of spaces goes on to
                        // the length check and the manager call.
                        if(string.IsNullOrEmpty(View.NameInputField.text))
                        {
                            UISignalManager.ShowPromptSignal.Dispatch("请输入姓名！");
                            return;
                        }
                        // Only the length is checked. Any 18-character text passes, including
                        // letters, while 17 or 19 characters show the prompt and stop.
                        if(View.IDNumberInputField.text.Length != 18)
                        {
                            UISignalManager.ShowPromptSignal.Dispatch("请输入有效的身份证号！");
                            return;
                        }
                        // The result arrives through the callback. On false nothing happens, so
                        // the popup stays open with its input for another try.
                        Singleton<AntiAddictionManager>.Instance.RealNameAuthentication(View.NameInputField.text, View.IDNumberInputField.text, (bool isOk) =>
                        {
                            if(isOk)
                            {
                                UISignalManager.CloseUISignal.Dispatch(View.UIName);
                                Singleton<AntiAddictionManager>.Instance.Start(true);
                            }
                        });
                    }},

                 { View.NameClick,()=>{
                        if(!string.IsNullOrEmpty(View.NameInputField.text))
                        {
                            string _name = View.NameInputField.text;
                        }
                     }},
                 { View.NumberClick,()=>{
                        if(!string.IsNullOrEmpty(View.IDNumberInputField.text))
                        {
                            string _number = View.IDNumberInputField.text;
                        }
                     }},
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
