using System;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Opens a message box: the screen named as its type, with the parameter as ShowParams[0].
    /// </summary>
    public class OpenMessageBoxCommand : CommandBase
    {
        public class CommandParam
        {
            public MessageBoxDictType MessageBoxDictType { get; set; }

            /// <summary>
            /// Runs after Confirm.
            /// </summary>
            public Action ConfirmAction { get; set; }

            /// <summary>
            /// Runs after Cancel.
            /// </summary>
            public Action CancelAction { get; set; }

            public string Title { get; set; }

            public string Content { get; set; }

            /// <summary>
            /// When set, Content is formatted with these.
            /// </summary>
            public object[] ContentParams { get; set; }

            public CommandParam()
            {
            }

            public CommandParam(MessageBoxDictType messageBoxDictType, Action confirmAction, Action cancelAction, string title, string content, object[] contentParams)
            {
                MessageBoxDictType = messageBoxDictType;
                ConfirmAction = confirmAction;
                CancelAction = cancelAction;
                Title = title;
                Content = content;
                ContentParams = contentParams;
            }
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            UIDefine.Name uiName = (UIDefine.Name)Enum.Parse(typeof(UIDefine.Name), Param.MessageBoxDictType.ToString());
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = uiName, ShowParams = new object[] { Param } });
        }
    }
}
