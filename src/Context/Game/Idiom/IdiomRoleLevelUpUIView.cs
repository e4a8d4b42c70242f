/*
 * Lists role level templates for either the player or the home track in a scrolling list, highest
 * level first. InitAfterShow picks the track from the show parameters and loads and sorts the
 * templates. It sets the title, then RefreshPanel passes the model's current level to the inner
 * scroll view, which builds rows and scrolls toward that level.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.signal.impl;
using DG.Tweening;

using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleLevelUpUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")] public SDK.UI.EventTriggerListener Cancel;

        [AutoUIInject("Panel/Title/Value")] public Text Title;

        [AutoUIInject("Panel/ScrollView")] public RoleScrollView ScrollView;

        private IdiomYangChengType _type;

        private List<TableTemplateRole> _templates;


        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            // Without a first show parameter, the player track is used.
            _type = ShowParams.GetParam<IdiomYangChengType>(0, IdiomYangChengType.PLAYER);

            _templates = TableTemplateRole.RoleTemplates[_type];

            // List.Sort works in place, so the list stored in RoleTemplates itself is left ordered
            // from highest to lowest level.
            _templates.Sort((a, b) => { return b.Level.CompareTo(a.Level); });

            Title.text = ManagerMediator.TextDict.GetString(_type == IdiomYangChengType.PLAYER ? TextDictType.Idiom_3006 : TextDictType.Idiom_3005);

            RefreshPanel();
        }

        public void RefreshPanel()
        {
            // The player track reads RoleLevel and any other type reads HomeLevel.
            int level = _type == IdiomYangChengType.PLAYER ? Model.RoleLevel : Model.HomeLevel;
            ScrollView.Init(_templates, level);
        }

        public class RoleScrollView : UIScrollElementView
        {
            List<TableTemplateRole> _RoleTemplates;
            int _level;

            public RoleScrollView(Transform elementViewTransform, SDK.UI.EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
            {
            }

            public void Init(List<TableTemplateRole> RoleTemplates, int level)
            {
                _RoleTemplates = RoleTemplates;
                _level = level;
                // The focus position is counted from the top of the descending list. For example,
                // with 10 templates and level 3 it is 10 − 3 + 1 = 8.
                InitUIWrapContent(null, false);
                ((SDK.UI.UISmartScrollViewContent)UIWrapContent).Focus(RoleTemplates.Count - _level + 1);
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.IdiomRoleLevelUpElementViewResourcePath;
            }

            public override int ElementCount()
            {
                return _RoleTemplates.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // Ignores null objects and indices outside the template list instead of throwing.
                if(null == go || elementIndex < 0 || elementIndex >= ElementCount())
                {
                    return;
                }

                // Each row is compared against the same current level stored by Init.
                go.TouchAutoInjectUI<IdiomRoleLevelUpElementView>().Refresh(_RoleTemplates[elementIndex],_level);
            }

        }
    }
}
