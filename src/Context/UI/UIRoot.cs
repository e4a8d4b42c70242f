using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI root: creates the UI context and camera; screens with no context of their own and prompts go under it.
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
