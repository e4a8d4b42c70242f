/*
 * Shows one treasure box on the sign-in screen and lets the player claim it. Init stores the table
 * id, hooks the icon button and applies the starting state. SetState sets the label text, label
 * colour, closed or open sprite and the icon animation for each of the three states. A click on a
 * claimable box marks it claimed both in the view and in IdiomModel, then opens the reward screen
 * with the row's reward. A click on a box that is not ready shows a prompt.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomQianDaoTreasureElementView : UIElementView
    {
        #region 字段
        /// <summary>
        /// The image, the button and the animation are all injected from the same icon node.
        /// </summary>
        [AutoUIInject("icon")]
        public Image imgIcon;
        [AutoUIInject("icon")]
        public Button listener;
        [AutoUIInject("icon")]
        public Animation animation;

        [AutoUIInject("txState")]
        public LinkImageText txState;

        private int id;

        public TreasureState State { get; private set; }

        /// <summary>
        /// Looked up in the data table on every access, keyed by the id passed to Init. It supplies
        /// the sprites and the reward.
        /// </summary>
        public TableTemplateQianDaoTreasure Table { get { return ManagerMediator.DataManager.GetTableData<TableTemplateQianDaoTreasure>(id); } }
        #endregion

        #region 构造函数

        public IdiomQianDaoTreasureElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }
        #endregion

        #region 对外方法
        public void Init(int id, TreasureState state)
        {
            this.id = id;
            // Each call adds another listener, so a second Init on the same element would make one
            // click run OnClickEvent twice.
            listener.onClick.AddListener(OnClickEvent);
            SetState(state);
        }

        public void SetState(TreasureState state)
        {
            State = state;
            switch (state)
            {
                case TreasureState.Cant:
                    txState.text = "未领取";
                    // Color channels are floats, so the 0–255 values are divided by 255. For
                    // example, (115, 113, 113, 255) becomes roughly (0.45, 0.44, 0.44, 1).
                    txState.color = new Color(115 ,113 ,113 ,255)/255;
                    RSpriteLoader.SetSprite(imgIcon, Table.closeSprite, false);
                    animation.Stop();
                    break;
                case TreasureState.Can:
                    txState.text = "可领取";
                    txState.color = new Color(56, 201, 56, 255) / 255;
                    RSpriteLoader.SetSprite(imgIcon, Table.closeSprite, false);
                    animation.Play();
                    break;
                case TreasureState.Already:
                    txState.text = "已领取";
                    txState.color = new Color(215, 131, 29, 255) / 255;
                    RSpriteLoader.SetSprite(imgIcon, Table.openSprite, false);
                    animation.Stop();
                    break;
            }
        }

        public void OnClickEvent()
        {
            // Already has no case here, so a box that has been claimed ignores clicks.
            switch (State)
            {
                case TreasureState.Can:
                    SetState(TreasureState.Already);
                    // The model takes id - 1, so table id 1 is box slot 0.
                    Singleton<IdiomModel>.Instance.SetTreasureBoxState(id - 1, true);
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                    {
                        UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                        ShowParams = new object[] { Table.rewardId, Table.rewardCount }
                    });
                    break;
                case TreasureState.Cant:
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("少侠，时间未到哦");
                    break;
            }
        }

        public void Hide()
        {
            GameObjectHelper.SetActiveSilent(RectTransform.gameObject, false);
        }
        #endregion
    }
}
