/*
 * Shows the TiLi popup, whose bar, texts and button state reflect Model.TiLi against
 * IdiomModel.Instance.MaxTiLiCount, and lets the player watch a video for more. On show it resets
 * and shows the native view and an interstitial picture, then calls Refresh. A successful video
 * updates the model, signals the main, fill and success views to refresh, and closes the popup. On
 * hide it reloads the native view and shows it again only while the fill-in-the-blank success UI
 * is active.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
     public class IdiomGetTiLiUIView : IdiomBaseUIView
     {
         [AutoUIInject("Panel/Cancel")]
         public EventTriggerListener Quit;
         [AutoUIInject("Panel/GetTiLi")]
         public EventTriggerListener GetTiLi;
         /// <summary>
         /// Binds the same object as GetTiLi, so the raycastTarget set on this image in Refresh
         /// decides whether the pointer can hit that button.
         /// </summary>
         [AutoUIInject("Panel/GetTiLi")]
         public Image GetTiLiIcon;

         [AutoUIInject("Panel/Title/Value")]
         public Text Title;                      //标题文本

         [AutoUIInject("Panel/GetTiLi/Value")]
         public Text GetCount;                //领取数量文本

         [AutoUIInject("Panel/Content")]
         public Text Content;                //详情文本

         [AutoUIInject("Panel/TiLiIcon/Value")]
         public Image TiLiCount;             //体力值

         protected override void InitAfterShow()
         {
             base.InitAfterShow();
            IdiomSDKManager.cleanNative();
            Model.ShowNative(300);
            Model.ShowInterstitialPic("GetTiLiPicAD");
            Refresh();
         }

         public void Refresh()
         {
             // Dividing by a float keeps the fill fractional: TiLi 3 with a maximum of 5 gives
             // 0.6.
             TiLiCount.fillAmount = Model.TiLi / (float)IdiomModel.Instance.MaxTiLiCount;
             // Three states: empty, full and in between. Empty and in-between share the
             // Button_Normal_03 sprite, an active raycast and the offered amount, and differ only
             // in title. Full switches to Button_Normal_04, turns the raycast off and shows the
             // already-full text.
             if (Model.TiLi <= 0)
             {
                 LanguageManager.SetText(Title, ManagerMediator.TextDict.GetString(TextDictType.TiLiUseUp));
                 LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLiHint));
                 RSpriteLoader.SetSprite(GetTiLiIcon, SpriteId.Button_Normal_03, false);
                 GetTiLiIcon.raycastTarget = true;
                 LanguageManager.SetText(GetCount, ManagerMediator.TextDict.GetString(TextDictType.GetTiLi, IdiomModel.Instance.LookVideoGetTiLiCount));
             }
             else if (Model.TiLi >= IdiomModel.Instance.MaxTiLiCount)
             {
                 LanguageManager.SetText(Title, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLi));
                 LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.TiLiFull));
                 RSpriteLoader.SetSprite(GetTiLiIcon, SpriteId.Button_Normal_04, false);
                 GetTiLiIcon.raycastTarget = false;
                 LanguageManager.SetText(GetCount, ManagerMediator.TextDict.GetString(TextDictType.TiLiAlreadyFull));
             }
             else
             {
                 LanguageManager.SetText(Title, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLi));
                 LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLiHint));
                 RSpriteLoader.SetSprite(GetTiLiIcon, SpriteId.Button_Normal_03, false);
                 GetTiLiIcon.raycastTarget = true;
                 LanguageManager.SetText(GetCount, ManagerMediator.TextDict.GetString(TextDictType.GetTiLi, IdiomModel.Instance.LookVideoGetTiLiCount));
             }
         }

        public void GetTiLiEvent()
        {
            // Matches the full state in Refresh, where the button is also made unhittable, so a
            // full TiLi never starts a video.
            if (Model.TiLi >= IdiomModel.Instance.MaxTiLiCount)
            {
                return;
            }
            IdiomSDKManager.ShowVideo(showVideoSuccess, showVideoFail, "", "");
        }
        
        /// <summary>
        /// 看完视频的回调
        /// </summary>
        private void showVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess","tili");
            // After the model change, each view that shows TiLi is told to refresh before this
            // popup closes itself.
            Model.SetTiLi(IdiomModel.Instance.MaxTiLiCount);
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            IdiomSignalManager.Instance.ViewSignalManager.IdiomFillUIRefreshSignal.Dispatch();
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();
            UISignalManager.Instance.CloseUISignal.Dispatch(UIName);
        }
        private void showVideoFail()
        {
        }

        protected override void OnHide()
        {
            base.OnHide();
            // The native view is cleaned and reloaded only if one is showing. IsNeedShowNative is
            // cleared either way, and showing resumes only when the fill-in-the-blank success UI
            // is active.
            if(IdiomSDKManager.isShowNative)
            {
            IdiomSDKManager.cleanNative();
            IdiomSDKManager.loadNative();
            }
            Model.IsNeedShowNative = false;
            if(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlankSuccess))
            {
                Model.ShowNative(300);//答题成功才恢复
            }
        }

     }
}
