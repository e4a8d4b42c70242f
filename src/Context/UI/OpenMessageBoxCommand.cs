using System;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开弹框：弹框类型对应同名界面，参数作为 ShowParams[0] 交给弹框界面。
    /// </summary>
    public class OpenMessageBoxCommand : CommandBase
    {
        public class CommandParam
        {
            public MessageBoxDictType MessageBoxDictType { get; set; }

            /// <summary>
            /// 点确定后运行
            /// </summary>
            public Action ConfirmAction { get; set; }

            /// <summary>
            /// 点取消后运行
            /// </summary>
            public Action CancelAction { get; set; }

            public string Title { get; set; }

            public string Content { get; set; }

            /// <summary>
            /// 不为空时 Content 用它格式化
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
