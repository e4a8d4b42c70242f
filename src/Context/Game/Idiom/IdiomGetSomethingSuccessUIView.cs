/*
 * Fills the item-received popup from up to four ShowParams values and, for entries without text,
 * grants the item through Model.AddItem. InitAfterShow reads item id, count, god-friend id and
 * optional text, then toggles the sub-objects that fit that combination. It then takes one of
 * three display paths: an animated XianYou reveal, a received-word panel, or a plain item icon
 * with a count. Table lookups by id supply sprites and titles, and a missing row stops the method
 * early.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
     public class IdiomGetSomethingSuccessUIView : IdiomBaseUIView
     {
         [AutoUIInject("Panel/Ok")]
         public EventTriggerListener Ok;
         [AutoUIInject("Panel/Guang")]
         public GameObject Guang;                 //光效
         [AutoUIInject("Panel/Icon")]
         public Image Icon;                       //图标
         [AutoUIInject("Panel/Value")]
         public Text Value;                      //成语个数
         [AutoUIInject("Panel/Title/Value")]
         public Text Title;                      //标题文本

         [AutoUIInject("Panel/XunXianTitle")]
         public Image XunXianTitle;

         [AutoUIInject("Panel/XianYou")]
         public GameObject XianYou;//寻仙移动
         [AutoUIInject("Panel/XianYou/Player")]
         public SkeletonGraphic PlayerSpine;//人

         [AutoUIInject("Panel/XianYou/PlayerEffect")]
         public GameObject PlayerEffect;//人特效
         [AutoUIInject("Panel/XianYou/PlayerEffect/PlayerEffect")]
         public SkeletonGraphic PlayerEffectSpine;//人特效

        [AutoUIInject("Panel/Word")]
        public GameObject Word;//文字
        [AutoUIInject("Panel/Word/Value")]
        public Text WordText;
         /// <summary>
         /// True when the god-friend id parameter is above zero; recomputed on each show.
         /// </summary>
         public bool IsXunXian = false;
         protected override void InitAfterShow()
         {
             base.InitAfterShow();
            // Missing parameters default to -1, or null for the text at index 3; a -1 god-friend
            // id makes IsXunXian false.
            int itemId = ShowParams.GetParam<int>(0, -1);
            float count = ShowParams.GetParam<float>(1, -1);
            int godFriendId = ShowParams.GetParam<int>(2, -1);
            IsXunXian = godFriendId>0;
            GameObjectHelper.SetActiveSilent(XunXianTitle.gameObject,IsXunXian);
            bool isXianYou = itemId == IdiomModel.XianYouItemId;
            GameObjectHelper.SetActiveSilent(XianYou, isXianYou);

            Model.ShowInterstitialPic("GetSomeThingSuccess");

            bool isWord = itemId == IdiomActivity.IdiomDianGuWordItemId;
            string text = ShowParams.GetParam<string>(3, null);
            bool isText = !string.IsNullOrEmpty(text);
            GameObjectHelper.SetActiveSilent(Word, isWord);
            // Icon and count are hidden for XianYou and word results, which use their own objects
            // instead.
            GameObjectHelper.SetActiveSilent(Icon.gameObject, !isXianYou && !isWord);//仙友不是使用icon显示
            GameObjectHelper.SetActiveSilent(Value.gameObject, !isXianYou && !isWord);//仙友不是示数量
            if (IsXunXian)
            {
             RSpriteLoader.SetSprite(XunXianTitle, isXianYou ? SpriteId.PanelXunXian25 : SpriteId.PanelXunXian26);
            }

            // The animated path needs both a positive god-friend id and the XianYou item id. An
            // XianYou item without a god-friend id falls through to the plain item path, and so
            // does a word item with empty text.
            if (IsXunXian && isXianYou)//仙友播放特效
            {
                TableTemplateGodFriends tableGodFriends = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(godFriendId);
                if (tableGodFriends == null)
                {
                    // With no god-friend row the method returns here, so no item is granted and
                    // the ItemGet sound is not played.
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
                GameObjectHelper.SetActiveSilent(Guang, false);
                GameObjectHelper.SetActiveSilent(PlayerEffect, true);
                PlayerEffectSpine.Initialize(true);
                GameObjectHelper.SetActiveSilent(PlayerSpine.gameObject, false);
                // The effect spine starts visible while the player spine and glow stay hidden. The
                // delays below reveal them at 2.9 seconds and turn the effect off 0.7 seconds
                // later, 3.6 seconds after show.
                Model.SetIdiomXianYouSpine(PlayerSpine, tableGodFriends.RenWu);

                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    GameObjectHelper.SetActiveSilent(Guang, true);
                    GameObjectHelper.SetActiveSilent(PlayerSpine.gameObject, true);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(PlayerEffect, false);
                    }, 0.7f);
                }, 2.9f);
                Title.text = ManagerMediator.TextDict.GetString(TextDictType.JieJiaoXianYou, tableGodFriends.RenWuName);
                //数数上报
                AllSDKManager.FriendReport("XianYou",tableGodFriends.RenWuName);
            }
            else if (isWord && isText)//获得文字
            {
                GameObjectHelper.SetActiveSilent(Guang, true);
                RSpriteLoader.SetSprite(Icon, SpriteId.Panel_JieShi_TianZiGe);
                Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, text);
                WordText.text = text;
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Guang, true);
                TableTemplateItem tableItem = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(itemId);
                if (tableItem == null)
                {
                    // A missing item row likewise returns before the grant and the sound at the
                    // end.
                    return;
                }
                RSpriteLoader.SetSprite(Icon, tableItem.BigSpriteId);
                Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, tableItem.Name);
                LanguageManager.SetText(Value, ManagerMediator.TextDict.GetString(TextDictType.Multiply, count));
            }
            // Granting depends only on the text parameter: any show with non-empty text, word or
            // not, displays without calling Model.AddItem. For example, item 5 with count 2 and no
            // text is added with count 2 and the god-friend id.
            if (!isText)
            {
                Model.AddItem(itemId, count, godFriendId);
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.ItemGet);
         }
     }
}
