using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面根节点：创建界面上下文和界面相机；没有绑定上下文的界面、提示都挂在这里。
    /// </summary>
    public class UIRoot : ContextRoot<UIRoot, UIContext>
    {
        private void Awake()
        {
            GameObject cameraObject = new GameObject("UI2DCamera");
            cameraObject.transform.SetParent(this.transform, false);
            Singleton<UIModel>.Instance.UI2DCamera = cameraObject.AddComponent<Camera>();
            Context = new UIContext(this);
        }

        private void LateUpdate()
        {
            Singleton<UIModel>.Instance.ShowTopFullScreen();
        }
    }
}
