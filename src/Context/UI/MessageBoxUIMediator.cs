using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 所有弹框共用的中介：确定/取消先关闭弹框，再运行参数里的动作。
    /// </summary>
    public class MessageBoxUIMediator : UIMediator
    {
        /// <summary>
        /// 各弹框界面都派生自 MessageBoxUIView，按基类注入
        /// </summary>
        [Inject]
        public global::MessageBoxUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Confirm, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        Action confirmAction = View.Param != null ? View.Param.ConfirmAction : null;
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        if (confirmAction != null)
                        {
                            confirmAction();
                        }
                    }
                },
                { View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        Action cancelAction = View.Param != null ? View.Param.CancelAction : null;
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        if (cancelAction != null)
                        {
                            cancelAction();
                        }
                    }
                },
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
