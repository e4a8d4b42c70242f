/*
 * Shows the word-collection list as a scroll view of rows built from the static template list.
 * Init hands the list and this view to the scroll view, which sizes itself from the list count and
 * refreshes each row it sets up with that row's template. Init is public so the detail panel can
 * call it again after a reward to redraw every row.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System.Collections.Generic;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public SDK.UI.EventTriggerListener Quit;

        [AutoUIInject("Panel/ScrollView")]
        public IdiomDianGuScrollView ScrollView;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            this.Init();
        }

        public void Init()
        {
            this.ScrollView.Init(TableTemplateDianGuWord.IdiomDianGuList, this);
        }

        public class IdiomDianGuScrollView : UIScrollElementView
        {
            private List<TableTemplateDianGuWord> _templates;

            private IdiomDianGuUIView _view;

            public IdiomDianGuScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
            {
            }

            public void Init(List<TableTemplateDianGuWord> templates, IdiomDianGuUIView view)
            {
                this._templates = templates;
                this._view = view;
                this.InitUIWrapContent();
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.IdiomDianGuElementViewResourcePath;
            }

            public override int ElementCount()
            {
                return _templates.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // Rows with no object, or with an index outside 0 to count-1, are left untouched.
                if (null == go || elementIndex < 0 || elementIndex >= this.ElementCount())
                {
                    return;
                }
                // Each row gets this view so that the detail panel it opens can call Init on it
                // later.
                AutoInjectUI.TouchAutoInjectUI<IdiomDianGuElementView>(go).Refresh(this._templates[elementIndex], this._view);
            }
        }
    }
}
