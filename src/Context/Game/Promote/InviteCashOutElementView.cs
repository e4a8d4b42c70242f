/*
 * Draws one selectable cash-out amount in the list and turns a tap into a selection change on the
 * owning InviteCashOutUIView. Refresh(config, index, view) stores the amount config, the list
 * position and the panel, then paints the element. A tap writes the panel's PreIndex and
 * SelectIndex and asks the panel to repaint, which comes back to Refresh() on the old and the new
 * element.
 */
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;
using System.Collections.Generic;
using com.bribevex.Common;
using static com.bribevex.Context.Game.Idiom.BallPlayerInfo;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteCashOutElementView : AutoInjectUI
    {
        [AutoUIInject(true)] public EventTriggerListener ClickElement;
        [AutoUIInject(true)] public Image Bg;
        [AutoUIInject] public GameObject YiTiXian;
        [AutoUIInject("Value")] public Text Money;

        private InviteCashOutUIView _view;
        private int _index;
        private PaymentConditionConfig _config;

        public void Refresh(PaymentConditionConfig config, int index, InviteCashOutUIView view)
        {
            _view = view;
            _index = index;
            _config = config;

            Refresh();
            RefreshTiXian();

            ClickElement.OnClickDelegate = (go, data) =>
            {
                if (_view.SelectIndex == _index)
                {
                    return;
                }
                // PreIndex must be taken before SelectIndex changes, so the panel can repaint both
                // the element losing the selection and the one gaining it.
                _view.PreIndex = _view.SelectIndex;
                _view.SelectIndex = _index;
                _view.Refresh();
            };
        }

        public void RefreshTiXian()
        {
            List<int> list = Singleton<PromoteModel>.Instance.PromoteInfo.intListData.relationPaymentList;
            // YiTiXian is shown only while this config's id is in the model's relationPaymentList.
            GameObjectHelper.SetActiveSilent(YiTiXian, list.Contains(_config.id));
        }

        public void Refresh()
        {
            bool select = _view.SelectIndex == _index;
            RSpriteLoader.SetSprite(Bg, select ? SpriteId.BASE_DL_Btn8 : SpriteId.BASE_DL_Btn7);
            // platformMoney is held in hundredths, so 1000 is passed as 10; the selection picks
            // between two text entries.
            Money.text = ManagerMediator.TextDict.GetString((TextDictType)(select ? 20002 : 20001), _config.platformMoney / 100f);
        }
    }
}
