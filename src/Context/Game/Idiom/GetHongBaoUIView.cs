/*
 * Shows a red-packet amount popup and animates the cash-out progress toward the current payment
 * tier. On show it scales the panel in and fills texts and bars from the model. It reveals the
 * close button after three seconds, swaps the banner ad for a native ad after 0.7 s, and may show
 * an interstitial. Model progress values are on a 0–10000 scale. Init stores the shown progress
 * back as priorProgress, so the next opening animates from where this one ended. Hiding clears the
 * native ad and runs a one-shot close callback.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Idiom
{
	public class GetHongBaoUIView : IdiomBaseUIView
	{
		[AutoUIInject("Bg")] public Transform Content;
		[AutoUIInject("Bg/CloseBtn")] public SDK.UI.EventTriggerListener CloseBtn;

		[AutoUIInject("Bg/Content/Close")] public SDK.UI.EventTriggerListener Close;

		[AutoUIInject("Bg/Money")] public LinkImageText Money;
		[AutoUIInject("Bg/Content/Tip")] public LinkImageText Tip;
		[AutoUIInject("Bg/Light")] public Transform Light;
		[AutoUIInject("Bg/Content/GotoBtn")] public SDK.UI.EventTriggerListener GotoBtn;
		[AutoUIInject("Bg/Content/Slider/ProgressYellow")] public Transform ProgressYellow;
		[AutoUIInject("Bg/Content/Slider/ProgressGreen")] public Transform ProgressGreen;
		[AutoUIInject("Bg/Content/Slider/Percent")] public LinkImageText Percent;


		private float coinNum;

		protected override void InitAfterShow()
		{
			base.InitAfterShow();
			Content.localScale = Vector3.zero;
			Content.DOScale(1, 0.3f);
			Init();
			// Invoke finds ShowCloseBtn by its string name, so renaming that method stops the
			// delayed close button without any compile error.
			Invoke("ShowCloseBtn", 3f);
			ChannelSDK.IdiomSDKManager.removeBannerAd();
			ManagerMediator.TaskQueueManager.DelayAction(() =>
			{
				Model.ShowNative(265);
			}, 0.7f);

			// The interstitial shows only when the count is strictly above the configured
			// threshold. The count is then reset, so the next one needs another full run of
			// openings.
			if (Model.GetShowInterstitialPicCount() > ConfigManager.AppInfoConfig.GetOpenAdByRedViewCount())
			{
				Model.ShowInterstitialPic("GetHongBaoUIView", null);
				Model.ReSetShowInterstitialPicCount();
			}
		}

		private void Init()
		{
			// The amount comes from the first show parameter. When it is missing, the default of
			// -1 is shown as "-1元".
			coinNum = ShowParams.GetParam<float>(0, -1);
			Money.text = string.Format("{0}元", coinNum);
			int curIndex = Model.GetCurTiXianData();
			// platformMoney is divided by 100 for display, e.g. 30 becomes "0.3元".
			Tip.text = String.Format("<color=#FF0000>{0}元</color>提现进度",(Model.paymentConfigProgress[curIndex].platformMoney / 100.0f).ToString());
			// The green bar is fixed at the previous progress: 443 px times the ratio, e.g.
			// priorProgress 2500 gives 110.75 px wide.
			ProgressGreen.GetComponent<RectTransform>().sizeDelta = new Vector2(443 * (Model.priorProgress / 10000.0f),30);
			float startratio = Model.priorProgress / 10000.0f;
			// Tweens the yellow bar and the percent text from the previous ratio to the current
			// one over one second. For example, going from 0.25 to 0.4567 ends on "45.67%",
			// because the "0.##" format trims trailing zeros.
			DOTween.To(() =>
			{
				return startratio;
			}, (value) =>
			{
				ProgressYellow.GetComponent<RectTransform>().sizeDelta = new Vector2(443 * value, 30);
				Percent.text = string.Format("{0}%", (value * 100).ToString("0.##"));
			},Model.paymentProgressData[curIndex].progress / 10000.0f,1.0f).OnComplete(() =>
			{
				
			});
			
			// The light rotates 180° every 15 s with linear easing, repeated 360 times.
			Light.DORotate(new Vector3(0,0,180), 15).SetEase(Ease.Linear).SetLoops(360);
			// This must run after the bars read priorProgress above. Updating it first would make
			// the green bar and the tween start at the new value, with nothing to animate.
			Model.priorProgress = Model.paymentProgressData[curIndex].progress;

		}

		public void GotoBtnEvent()
		{
			Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
			Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.TiXian });
		}

		void ShowCloseBtn()
		{
			CloseBtn.gameObject.SetActive(true);
		}

		public void CloseEvent()
		{
			ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
			Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
		}

		protected override void OnHide()
		{
			base.OnHide();
			
			Model.CleanNative();

			// The callback is cleared after running, so it fires for only one hide, and a later
			// popup needs it set again.
			if (RedPacketManager.Instance.CloseRedEnvelopeAction != null)
			{
				RedPacketManager.Instance.CloseRedEnvelopeAction();
				RedPacketManager.Instance.CloseRedEnvelopeAction = null;
			}
		}
	}
}
