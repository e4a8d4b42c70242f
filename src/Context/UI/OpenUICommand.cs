using System;
using System.Collections.Generic;
using com.bribevex.Common;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开界面：按 UIDefine.NameDefineDict 找到界面类型，从预制（UI/名字）创建，挂到绑定该界面的
    /// 上下文根节点下（没有则挂到界面根节点），激活后（注入字段、注册中介）调用 InitAfterShow。
    /// 界面已经打开时提到最前面，换上新参数再调用一次 InitAfterShow。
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
                // 已打开的界面提到最前面，带着新参数重新显示（界面按再次显示写：挑战下一关、结算）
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
            // 界面组件是代码加的，不是预制的一部分：字段由 [AutoUIInject] 填，不要占位子物体
            bool isPlaceholder = uiObject.IsPlaceholder;
            uiObject.IsPlaceholder = false;
            UIView view = (UIView)uiObject.AddComponent(define.Key);
            uiObject.IsPlaceholder = isPlaceholder;
            view.UIName = Param.UIName;
            view.ShowParams = Param.ShowParams;
            uiModel.AddView(view);
            // 激活时 Awake：填字段、接按钮、注册到上下文（创建中介）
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
