/*
 * Pages through a player's TuDi or TuSun list nine entries at a time, reusing the same nine slot
 * views on every page. InitData picks the list for the type passed at show and works out the last
 * page index. InitView writes the title and the count, and ShowPage fills or hides each slot.
 * RefreshCrtPage reruns all three steps when the refresh signal arrives, keeps the player on the
 * same page while it still exists, and then shows a prompt.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = UnityEngine.UI.Image;
using System;
using System.Runtime.CompilerServices;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteMoreFriendsUIView : PromoteBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Title")] public LinkImageText Title;
        [AutoUIInject("Panel/Page")] public LinkImageText txPage;
        [AutoUIInject("Panel/Info/Content/InviteMoreFriendsElementView (?)", 0, 9)] public InviteMoreFriendsElementView[] friendViews;
        [AutoUIInject("Panel/Prepage")] public EventTriggerListener Prepage;
        [AutoUIInject("Panel/Nextpage")] public EventTriggerListener Nextpage;
        [AutoUIInject("Panel/Info/Total")] public LinkImageText txTotal;

        private FriendsType friendsType;
        private int crtPage;
        private int totalPage;
        private List<FriendInfo> friendInfos;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Only TuDi and TuSun pick a list in InitData; other types leave friendInfos as it
            // was.
            friendsType = ShowParams.GetParam<FriendsType>(0, TypeUtils.GetEnumInvalid<FriendsType>());
            InitData();
            InitView();
            ShowPage(0);
        }

        public void InitData()
        {
            switch (friendsType)
            {
                case FriendsType.TuDi:
                    friendInfos = Model.PromoteInfo.AllChilds;
                    break;
                case FriendsType.TuSun:
                    friendInfos = Model.PromoteInfo.AllGrandChilds;
                    break;
            }

            // totalPage is the zero-based index of the last page. 20 friends give 19 / 9 = 2, so
            // pages 0 to 2. An empty list gives -1 / 9, which truncates to 0.
            totalPage = (friendInfos.Count - 1) / 9;
        }

        public void InitView()
        {
            txTotal.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTotalNums,friendInfos.Count);
            switch (friendsType)
            {
                case FriendsType.TuDi:
                    Title.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTuDi);
                    break;
                case FriendsType.TuSun:
                    Title.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTuSun);
                    break;
            }
        }

        public void ShowPage(int page)
        {
            crtPage = page;
            // Shown one-based, so 20 friends on the first page read 1/3.
            txPage.text = $"{crtPage + 1}/{totalPage + 1}";
            int showIndex = page * 9;
            // On the last page, lastIndex is the final friend; with 20 friends, page 2 covers
            // indices 18 and 19. With no friends it is -1, and every slot is hidden.
            int lastIndex = (crtPage == totalPage) ? (friendInfos.Count - 1) : ((page + 1) * 9 - 1);
            for (var i = showIndex; i < showIndex + 9; i++)
            {
                // i % 9 maps the list index to a slot, so index 18 uses slot 0.
                var wView = friendViews[i % 9 ];
                if (i > lastIndex)
                {
                    wView.Transform.gameObject.SetActive(false); 
                    continue;
                }
                wView.Transform.gameObject.SetActive(true);
                wView.Refresh(friendInfos[i]);
            }
        }

        public void RefreshCrtPage()
        {   
            InitData();     
            InitView();
            // Clamps to the new last page in case the list has shrunk.
            ShowPage(Mathf.Min(crtPage,totalPage));
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.InviteMoneyLingQu));
        }

        public void PrepageEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // At the first page the tap still plays the sound but the page does not change.
            if (crtPage > 0)
            {
                ShowPage(crtPage - 1);
            }
        }
                
        public void NextpageEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // At the last page the tap still plays the sound but the page does not change.
            if (crtPage < totalPage)
            {
                ShowPage(crtPage + 1);
            }
        }
    }
}
