using System;
using System.Collections.Generic;
using com.bribevex.Common;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Opens a screen: finds its view type in UIDefine.NameDefineDict, creates it from its prefab (UI/name) under
    /// the root of the context that binds it (else the UI root), activates it (fields, mediator), then InitAfterShow.
    /// A screen already open comes to the front and runs InitAfterShow again with the new parameters.
    /// </summary>
    public class OpenUICommand : CommandBase
    {
        public class CommandParam
        {
            public UIDefine.Name UIName { get; set; }

            public object[] ShowParams { get; set; }
        }

        [Inject]
        public CommandParam Param { get; set; }

        [Inject]
        public UIRoot UIRoot { get; set; }

        public override void Execute()
        {
            UIModel uiModel = Singleton<UIModel>.Instance;
            UIView openedView = uiModel.GetView(Param.UIName);
            if (openedView != null)
            {
                // An open screen comes to the front and shows again with the new parameters (the challenge's next level, the settlement)
                openedView.transform.SetAsLastSibling();
                uiModel.AddView(openedView);
                openedView.gameObject.SetActive(true);
                openedView.ShowParams = Param.ShowParams;
                openedView.IsBackOpen = false;
                openedView.Show();
                return;
            }
            KeyValuePair<Type, GameObject> define;
            if (!UIDefine.NameDefineDict.TryGetValue(Param.UIName, out define))
            {
                LogManager.LogError("OpenUICommand: no view defined for " + Param.UIName);
                return;
            }
            GameObject prefab = define.Value != null ? define.Value : Resources.Load<GameObject>("UI/" + Param.UIName);
            if (prefab == null)
            {
                LogManager.LogError("OpenUICommand: no prefab for " + Param.UIName);
                return;
            }
            GameObject uiObject = UnityEngine.Object.Instantiate(prefab);
            uiObject.SetActive(false);
            uiObject.name = Param.UIName.ToString();
            uiObject.transform.SetParent(GetParent(uiModel, define.Key), false);
            uiObject.transform.SetAsLastSibling();
            // The view is added by code, not part of the prefab: [AutoUIInject] fills its fields, no placeholder children
            bool isPlaceholder = uiObject.IsPlaceholder;
            uiObject.IsPlaceholder = false;
            UIView view = (UIView)uiObject.AddComponent(define.Key);
            uiObject.IsPlaceholder = isPlaceholder;
            view.UIName = Param.UIName;
            view.ShowParams = Param.ShowParams;
            uiModel.AddView(view);
            // Awake on activation: fields, buttons, registration with the context (mediator)
            uiObject.SetActive(true);
            view.Show();
        }

        private Transform GetParent(UIModel uiModel, Type viewType)
        {
            IContext context;
            if (uiModel.ViewContexts.TryGetValue(viewType, out context))
            {
                Component contextView = context.GetContextView() as Component;
                if (contextView != null)
                {
                    return contextView.transform;
                }
            }
            return UIRoot.transform;
        }
    }
}
