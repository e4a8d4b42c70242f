/*
 * A popup that offers an item bundle for gold or for watching a video. InitAfterShow takes the
 * purchase row whose id is the first show parameter (default -1), looks up its item row and fills
 * the icon, name, description, count and price. If either row is missing, those fields are left
 * unchanged. Both paying with gold and a finished video end in showAdSuccess, which reports the
 * reward, closes this popup and opens the success UI with the item id and count.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomBuyUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;
        [AutoUIInject("Panel/Buy")]
        public EventTriggerListener Buy;
        [AutoUIInject("Panel/FreeGet")]
        public EventTriggerListener FreeGet;
        [AutoUIInject("Panel/Item/Icon")]
        public Image Icon;
        [AutoUIInject("Panel/Item/Name")]
        public Text Name;
        [AutoUIInject("Panel/Item/Decribe")]
        public Text Decribe;
        [AutoUIInject("Panel/Item/Count/Value")]
        public Text Count;
        [AutoUIInject("Panel/Buy/Value")]
        public Text Price;

        /// <summary>
        /// Set by InitAfterShow; while it is null, BuyEvent only plays the button sound.
        /// </summary>
        TableTemplateItemBuy _itemBuyTableRow = null;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            int id = ShowParams.GetParam(0, -1);
            _itemBuyTableRow = ManagerMediator.DataManager.GetTableData<TableTemplateItemBuy>(id);
            if (_itemBuyTableRow == null)
            {
                return;
            }
            TableTemplateItem itemTableRow = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(_itemBuyTableRow.ItemId);
            if (itemTableRow == null)
            {
                return;
            }
            RSpriteLoader.SetSprite(Icon, itemTableRow.SpriteId);
            LanguageManager.SetText(Name, itemTableRow.Name);
            LanguageManager.SetText(Decribe, itemTableRow.Describe);
            LanguageManager.SetText(Count, _itemBuyTableRow.Count.ToString());
            LanguageManager.SetText(Price, ManagerMediator.TextDict.GetString(TextDictType.BuyPrice, _itemBuyTableRow.Price));


        }
        public void BuyEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (_itemBuyTableRow == null)
            {
                return;
            }
            // Example: a price of 50 with 30 gold shows the not-enough prompt and deducts nothing,
            // while 80 gold leaves 30 afterwards.
            if (_itemBuyTableRow.Price > Model.Gold)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.GoldNoEnough));
                return;
            }
            Model.Gold -= _itemBuyTableRow.Price;
            // Tells the fill-in-the-blank screen to refresh after the gold change.
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.Dispatch();
            showAdSuccess();
        }
        public void FreeGetEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // showAdEnd runs when the video completes and showAdFail when it fails.
            IdiomSDKManager.ShowVideo(showAdEnd, showAdFail);

        }
        void showAdEnd()
        {
            // The reward is granted half a second later through a coroutine on this view.
            StartCoroutine(DelayCall());
        }
        IEnumerator DelayCall()
        {
            yield return new WaitForSeconds(0.5f);
            showAdSuccess();
        }
        void showAdSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "buyEquip");
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            // Count is cast to float in the parameters passed to the success UI.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetSomethingSuccess, ShowParams = new object[] { _itemBuyTableRow.ItemId, (float)_itemBuyTableRow.Count } });
        }
        void showAdFail()
        {

        }
    }
}
