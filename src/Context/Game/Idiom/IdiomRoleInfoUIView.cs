/*
 * Shows a detail card for one role table entry passed in ShowParams. Param 0 is the
 * TableTemplateRole and param 1 says whether it has been placed. A PLAYER type shows the role
 * panel and any other type shows the home panel. Inside that panel, the placed or unplaced variant
 * is chosen and its spine or icon is set from the entry's Level. Finally the name and description
 * are filled in, the Info text is resized and Content's children are re-sorted.
 */
using System;
using UnityEngine;
using strange.extensions.context.api;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleInfoUIView : IdiomBaseUIView
    {
        /// <summary>
        /// 取消
        /// </summary>
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        /// <summary>
        /// 角色UI
        /// </summary>
        [AutoUIInject("Panel/Role")]
        public GameObject Role;

        /// <summary>
        /// 已放置角色
        /// </summary>
        [AutoUIInject("Panel/Role/HaveRole")]
        public GameObject HaveRole;


        [AutoUIInject("Panel/Role/HaveRole/Player")]
        public SkeletonGraphic PlayerSpine;

        /// <summary>
        /// 未放置角色
        /// </summary>
        [AutoUIInject("Panel/Role/NoRole")]
        public Image NoRole;


        /// <summary>
        /// 房子UI
        /// </summary>
        [AutoUIInject("Panel/Home")]
        public GameObject Home;

        /// <summary>
        /// 已放置房屋
        /// </summary>
        [AutoUIInject("Panel/Home/HaveHome")]
        public Image HaveHome;

        /// <summary>
        /// 未放置房屋
        /// </summary>
        [AutoUIInject("Panel/Home/NoHome")]
        public Image NoHome;

        [AutoUIInject("Panel/Info/Viewport/Content/Title")]
        public RectTransform Title;

        [AutoUIInject("Panel/Info/Viewport/Content/Title/Name")]
        public Text Name;

        [AutoUIInject("Panel/Info/Viewport/Content")]
        public RectTransform Content;

        [AutoUIInject("Panel/Info/Viewport/Content/Info")]
        public Text Info;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            // Param 0 is expected to be present; its Type is read on the next line.
            TableTemplateRole tableTemplateRole = ShowParams.GetParam<TableTemplateRole>(0, null);

            bool isPlaced = ShowParams.GetParam<bool>(1, false);

            // Every type other than PLAYER is treated as a house.
            bool isRole = tableTemplateRole.Type == IdiomYangChengType.PLAYER;

            Role.SetActiveSilent(isRole);           //显示角色
            Home.SetActiveSilent(!isRole);          //显示房子

            if (isRole)
            {
                HaveRole.SetActiveSilent(isPlaced);           //放置角色
                NoRole.gameObject.SetActiveSilent(!isPlaced); //未放置角色

                // A placed role is shown as a spine animation at its level; an unplaced one as a
                // "JianYing" icon at the same level.
                if (isPlaced)
                {
                    Model.SetYangChengSpine(PlayerSpine, tableTemplateRole.Level);
                }
                else
                {
                    Model.SetYangChengIcon(NoRole, "Player", "JianYing", tableTemplateRole.Level);
                }
            }
            else
            {
                HaveHome.gameObject.SetActiveSilent(isPlaced);        //放置房子
                NoHome.gameObject.SetActiveSilent(!isPlaced);         //未放置房子

                // Houses use only icons: the "Home" variant when placed and "JianYing" when not.
                if (isPlaced)
                {
                    Model.SetYangChengIcon(HaveHome, "Home", "Home", tableTemplateRole.Level);
                }
                else
                {
                    Model.SetYangChengIcon(NoHome, "Home", "JianYing", tableTemplateRole.Level);
                }
            }

            Name.text = tableTemplateRole.Name;
            Info.text = tableTemplateRole.Desc.TransformString();
            // Sets the height to the text's preferredHeight so that a long description is not
            // clipped.
            Info.rectTransform.sizeDelta = new Vector2(Info.rectTransform.sizeDelta.x, Info.preferredHeight);

            // Called last, after Info's height has changed, so the sort uses the final sizes.
            Content.SortChildrenPositionVertically(true);
        }
    }
}
