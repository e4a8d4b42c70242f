/*
 * Share panel that shows a horizontal carousel of share cards and sends the selected card's
 * screenshot to the SDK. InitAfterShow starts the slide-in tweens, builds one ShareElementView per
 * sprite in the list, wires swipe handling on the card strip and sets the strip's starting y.
 * RefreshSelectIndex changes the selection for both this view's swipes and the cards' own
 * handlers. It clamps the index, shifts the strip and has the newly selected card capture, which
 * fills ShareTexture and the Share preview. isOpen turns true when the platform tween ends, and
 * the first capture waits for that.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class ShareUIView : PromoteBaseUIView
    {
        [AutoUIInject("Platform/Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("Shares")]
        public UIContent Shares;
        [AutoUIInject("Shares")]
        public RectTransform SharesRect;
        [AutoUIInject("Shares")]
        public EventTriggerListener ShareClick;
        [AutoUIInject("Platform/Friend")]
        public EventTriggerListener btnWcFriend;
        [AutoUIInject("Platform/WeChat")]
        public EventTriggerListener btnWechat;
        [AutoUIInject("Platform")]
        public RectTransform Platform;

        [AutoUIInject("Share")]
        public Image Share;
        public Texture2D ShareTexture;

        /// <summary>
        /// Index of the selected card, starting on the first card. RefreshSelectIndex keeps it
        /// within 0 to count minus 1.
        /// </summary>
        public int SelectIndex = 0;

        List<SpriteId> _shares = new List<SpriteId>
        {
            SpriteId.Image_ShiTu_FenXiang_Tu1,
            SpriteId.Image_ShiTu_FenXiang_Tu2,
        };

        List<ShareElementView> _shareElementViews;

        Vector2 _startPos;

        Vector2 _endPos;

        float _startY;

        public bool isOpen = false;

        public ShareUIView()
        {
            _shareElementViews = new List<ShareElementView>();
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The tweens start before the cards are built, so isOpen becomes true 0.3 seconds
            // later whether or not the avatars have loaded.
            TweenOpenPanel();
            InitShare();

            ShareClick.OnDownDelegate = (GameObject go, PointerEventData data) =>
            {
                _startPos = InputDevice.Instance.GetPosition();
            };
            ShareClick.OnDragDelegate = (GameObject go, PointerEventData data) =>
            {
                _endPos = InputDevice.Instance.GetPosition();
                // Same rule as the cards use: more than 10 pixels of x movement counts, and
                // dragging right selects the previous card. _startPos is not reset, so each
                // further drag event past the threshold steps again until clamping stops it.
                if (Mathf.Abs(_startPos.x - _endPos.x) > 10)
                {
                    if (_startPos.x - _endPos.x < 0)
                    {
                        RefreshSelectIndex(SelectIndex - 1);
                    }
                    else
                    {
                        RefreshSelectIndex(SelectIndex + 1);
                    }
                }
            };

            // With a screen height of 1920, (1920 - 800) / 2 + 800 = 1360. With 1921 the integer
            // division still gives 1360. The close tween sends the strip back to this y.
            _startY = (Screen.height - 800) / 2 + 800;
            SharesRect.anchoredPosition = new Vector2(115, _startY);
        }

        void InitShare()
        {
            // RefreshSelectIndex reads _shareElementViews by selected index, which relies on the
            // cards being added in index order.
            Shares.Init(PathUtils.ShareElementViewResourcePath, _shares.Count, (go, index) =>
            {
                var _shareElementView = go.TouchAutoInjectUI<ShareElementView>();
                _shareElementViews.Add(_shareElementView);
                _shareElementView.Init(this, _shares[index], index);
            });
        }

        public void TweenOpenPanel()
        {
            Vector3 endValue = Platform.localPosition;
            // Drops the platform by its own height, then tweens it back up to its laid-out
            // position over 0.3 seconds.
            Platform.localPosition -= new Vector3(0, Platform.rect.height);
            Platform.transform.DOLocalMove(endValue, 0.3f).OnComplete(() =>
            {
                isOpen = true;
            });

            SharesRect.DOAnchorPos(new Vector2(115, 106), 0.3f);
        }

        public void TweenClosePanel()
        {
            // Slides the platform down by its height. The UI close signal is dispatched only when
            // this tween completes.
            Vector3 endValue = Platform.localPosition - new Vector3(0, Platform.rect.height);
            Platform.transform.DOLocalMove(endValue, 0.3f).OnComplete(() =>
            {
                Singleton<UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            });

            SharesRect.DOAnchorPos(new Vector2(115, _startY), 0.3f);
        }

        public void WcFriendEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // ShareTexture stays null until a capture has finished, so a press before then shares
            // nothing.
            if (ShareTexture == null)
            {
                return;
            }
            // WeChatEvent differs only in this first argument. The PNG bytes are sent as Base64
            // text.
            SDKInteractionManager.share("1", "", "", Convert.ToBase64String(ShareTexture.EncodeToPNG()));
        }

        public void WeChatEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (ShareTexture == null)
            {
                return;
            }
            SDKInteractionManager.share("0", "", "", Convert.ToBase64String(ShareTexture.EncodeToPNG()));
        }

        public void RefreshSelectIndex(int index)
        {
            // With two cards, 2 clamps to 1 and -1 clamps to 0, so swiping past either end leaves
            // the selection unchanged and returns here.
            index = Mathf.Clamp(index, 0, _shares.Count - 1);
            if (SelectIndex == index)
            {
                return;
            }
            SelectIndex = index;
            // Each step moves the strip 450 to the left while keeping its y: index 1 places it at
            // x = 115 - 450 = -335.
            SharesRect.anchoredPosition = new Vector2(115 - 450 * SelectIndex, SharesRect.anchoredPosition.y);
            // Every card re-evaluates its marker, then only the new selection captures a fresh
            // screenshot for sharing.
            for (int i = 0; i < _shares.Count; i++)
            {
                _shareElementViews[i].Refresh();
            }
            _shareElementViews[SelectIndex].GetScreenShot();
        }
    }
}
