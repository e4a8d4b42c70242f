using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Closes a screen: removes it from the open list, runs OnHide, then destroys it.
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
