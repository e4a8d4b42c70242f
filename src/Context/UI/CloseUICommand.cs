using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面：OnHide 后销毁，并从打开列表里移除
    /// </summary>
    public class CloseUICommand : CommandBase
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            UIView view = Singleton<UIModel>.Instance.GetView(UIName);
            if (view == null)
            {
                return;
            }
            view.DestroyUI();
        }
    }
}
