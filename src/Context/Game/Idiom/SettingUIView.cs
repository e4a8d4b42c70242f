/*
 * Settings popup showing the player's avatar and nickname, with music and sound-effect toggles and
 * links to two web pages. On show it scales in, starts the avatar download, fills the name, sets
 * both toggle icons from the saved settings and shows a native ad, which is cleared on hide. Each
 * toggle flips its flag, saves the settings and then redraws its own icon.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.Common;

using UnityEngine.Networking;

namespace com.bribevex.Context.Game.Idiom
{
    public class SettingUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel")] public Transform Content;

        [AutoUIInject("Panel/CloseBtn")] public SDK.UI.EventTriggerListener Quit;

        [AutoUIInject("Panel/Center/HeadIcon/HeadMask/Icon")] public Image HeadIcon;
        [AutoUIInject("Panel/Center/NickName/NameBg/Name")] public LinkImageText PlayerName;
        [AutoUIInject("Panel/Center/MusicSound/Btn")] public SDK.UI.EventTriggerListener MusicSoundBtn;
        [AutoUIInject("Panel/Center/MusicEffect/Btn")] public SDK.UI.EventTriggerListener MusicEffectBtn;
        
        /// <summary>
        /// The same objects as the two toggle buttons, read as Images so their sprite can show the
        /// on or off state.
        /// </summary>
        [AutoUIInject("Panel/Center/MusicSound/Btn")] public Image MusicSoundIcon;
        [AutoUIInject("Panel/Center/MusicEffect/Btn")] public Image MusicEffectIcon;
        
        [AutoUIInject("Panel/Line/Player")] public SDK.UI.EventTriggerListener Player;
        [AutoUIInject("Panel/Line/Private")] public SDK.UI.EventTriggerListener Private;

        private string _url = "http://cdn.gamestudio.example/notice/notice.html";
        private string _privateurl = "https://cdn.gamestudio.example/notice/private.html";
        private string _serviceurl = "https://cdn.gamestudio.example/notice/service.html";


        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Content.localScale = Vector3.zero;
            Content.DOScale(1, 0.3f);
            Init();
            Model.ShowNative(300);
        }

        private void Init()
        {
            // Loads the avatar as a coroutine, so the rest of Init and the popup continue while it
            // downloads.
            StartCoroutine(LoadHeadIcon());
            PlayerName.text = Singleton<IdiomModel>.Instance.GetNickName();
            ReFreshMusicSound();
            RefreshMusicEffect();
        }

        IEnumerator LoadHeadIcon()
        {
            // The using block disposes the request once the coroutine resumes and finishes,
            // whether or not the download succeeded.
            using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(Singleton<IdiomModel>.Instance.GetAvatar()))
            {
                yield return request.SendWebRequest();
                // On a network or HTTP error the head icon keeps its current sprite.
                if (!request.isNetworkError && !request.isHttpError)
                {
                    // The sprite takes a 132×132 area from the texture's lower-left corner, with a
                    // centred pivot.
                    Sprite mySprite = Sprite.Create(DownloadHandlerTexture.GetContent(request), new Rect(0f, 0f, 132, 132), new Vector2(0.5f, 0.5f));
                    HeadIcon.sprite = mySprite;
                }
            }
        }

        public void ReFreshMusicSound()
        {
            // The icon follows the saved flag, so it stays correct when the popup is reopened.
            if (ManagerMediator.GameRecord.System.IsMusicOn)
            {
                RSpriteLoader.SetSprite(MusicSoundIcon, SpriteId.Image_SheZhi_Kai);
            }
            else
            {
                RSpriteLoader.SetSprite(MusicSoundIcon, SpriteId.Image_SheZhi_Guan);
            }
        }

        public void RefreshMusicEffect()
        {
            if (ManagerMediator.GameRecord.System.IsSoundEffectOn)
            {
                RSpriteLoader.SetSprite(MusicEffectIcon, SpriteId.Image_SheZhi_Kai);
            }
            else
            {
                RSpriteLoader.SetSprite(MusicEffectIcon, SpriteId.Image_SheZhi_Guan);
            }
        }

        public void MusicSoundEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Flips the flag, saves it, then redraws the icon, so the stored value and the icon
            // match after each click.
            ManagerMediator.GameRecord.System.IsMusicOn = !ManagerMediator.GameRecord.System.IsMusicOn;
            ManagerMediator.GameRecord.SaveSystem();
            ReFreshMusicSound();
        }

        public void MusicEffectEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Same pattern as the music toggle, applied to the sound-effect flag.
            ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
            ManagerMediator.GameRecord.SaveSystem();
            RefreshMusicEffect();
        }
		
		public void OpenPrivateUrl(){
			ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
			// Application.OpenURL passes the page to the platform, which usually opens it outside
			// the game.
			Application.OpenURL (_privateurl);
		}
		
		public void OpenServiceUrl(){
			ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
			Application.OpenURL (_serviceurl);
		}

        protected override void OnHide()
        {
            base.OnHide();
            // Clears the native ad shown in InitAfterShow when the popup hides.
            Model.CleanNative();
        }
    }
}
