/*
 * Window that lists friend-count reward tiers. InitAfterShow writes the requirement text from
 * relateValidVideoCount and fills the nested scroll view. That view reads the tier configs from
 * PromoteModel.GetTaskFriendConfig and binds each one, by index, to a nested row view. Each row
 * shows the friend count needed and the reward. It picks its buttons by comparing the tier with
 * identFriendCount and with the claimed ids in friendTaskList.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteZhaoMuHaoYouUIView : PromoteBaseUIView
    {
        [AutoUIInject(path: "Panel/Close")]
        public EventTriggerListener Quit;

        [AutoUIInject(path: "Panel/Info/Tip/ZhaoMu")]
        public EventTriggerListener ZhaoMuBtn;

        [AutoUIInject(path: "Panel/Info/Tip/Desc")]
        public Text Desc;

        [AutoUIInject(path: "Panel/Info/ScrollView")]
        public InviteZhaoMuHaoYouScrollView ScrollView;

        protected override void InitAfterShow(){
            base.InitAfterShow();
            Desc.text = ManagerMediator.TextDict.GetString(TextDictType.InviteYanZhengTiaoJian, Model.PromoteInfo.relateValidVideoCount);
            ScrollView.Init();
        }
        
        public class InviteZhaoMuHaoYouScrollView : UIScrollElementView
        {
            /// <summary>
            /// Starts empty, so ElementCount is zero before Init.
            /// </summary>
            private List<BallPlayerInfo.PaymentConditionConfig> _configs = new List<BallPlayerInfo.PaymentConditionConfig>();
        
            public InviteZhaoMuHaoYouScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate) { }

            public void Init(){
                _configs = Singleton<PromoteModel>.Instance.GetTaskFriendConfig();
                InitUIWrapContent();
            }
        
            public override string GetElementPrefabResourcePath() {
                return PathUtils.InviteZhaoMuHaoYouElementViewResourcePath;
            }

            public override int ElementCount() {
                return _configs.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex){
                if (null == go || elementIndex < 0 || elementIndex >= ElementCount()) {
                    return;
                }
                var wrapObject = go.TouchAutoInjectUI<InviteZhaoMuHaoYouElementView>();
                wrapObject.Refresh(_configs[elementIndex], elementIndex);
            }
        }

        public class InviteZhaoMuHaoYouElementView : AutoInjectUI
        {
            [AutoUIInject(path: "ZhaoMu/Value")]
            public Text ZhaoMu;
        
            [AutoUIInject(path: "HuoDe/Value")]
            public Text HuoDe;

            [AutoUIInject]
            public EventTriggerListener ZhaoMuBtn;
        
            [AutoUIInject]
            public EventTriggerListener GetBtn;
            [AutoUIInject()]
            public GameObject YiLingQu;

            private BallPlayerInfo.PaymentConditionConfig _config;
            private int _index;
            /// <summary>
            /// Click handlers are assigned, not added, so a recycled row keeps only the handlers
            /// for its latest tier. HuoDe uses plain ToString, so a legalMoney of 150 shows "1.5"
            /// rather than "1.50".
            /// </summary>
            public void Refresh(BallPlayerInfo.PaymentConditionConfig config, int index){
                _config = config;
                _index = index;
                ZhaoMu.text = config.friendCount.ToString();
                HuoDe.text = (config.legalMoney / 100f).ToString();
                
                Refresh();
                
                ZhaoMuBtn.OnClickDelegate = (GameObject go, PointerEventData data) => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Singleton<PromoteModel>.Instance.OpenShare();
                };

                // The one-shot "TaskReward" listener is registered before the request is sent, so
                // it is in place for the reply. On reply it reloads this row's config by its
                // index, redraws, and removes itself.
                GetBtn.OnClickDelegate = (GameObject go, PointerEventData data) => {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Singleton<PromoteMessage>.Instance.AddListener("TaskReward", () => {
                        _config =  Singleton<PromoteModel>.Instance.GetTaskFriendConfig()[index];
                        Refresh();
                        Singleton<PromoteMessage>.Instance.RemoveListener("TaskReward");
                    });
                        
                    Singleton<PromoteMessage>.Instance.SendTaskReward(_config.id);
                };
            }

            /// <summary>
            /// Take friendCount 5. With identFriendCount 3, only ZhaoMuBtn shows. At 5 or more with
            /// the id unclaimed, only GetBtn shows. At 5 or more with the id in friendTaskList,
            /// only YiLingQu shows.
            /// </summary>
            public void Refresh(){
                var count = Singleton<PromoteModel>.Instance.PromoteInfo.identFriendCount;
                var list = Singleton<PromoteModel>.Instance.PromoteInfo.intListData.friendTaskList;
                ZhaoMuBtn.gameObject.SetActiveSilent(_config.friendCount > count);
                GetBtn.gameObject.SetActiveSilent(_config.friendCount <= count && !list.Contains(_config.id));
                YiLingQu.gameObject.SetActiveSilent(list.Contains(_config.id));
            }
        }
    }
}
