/*
 * One card in the share carousel. Init stores the owning ShareUIView and the card's index, fills
 * the background, product name, nickname text and a QR code of the share link, starts loading the
 * avatar, and wires taps and swipes back to the owner. The owner's SelectIndex decides which card
 * shows its Select marker. The selected card captures a screenshot of its background with the
 * marker hidden. It then hands the texture, and a sprite made from it, to the owner for sharing.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class ShareElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;

        [AutoUIInject(true)]
        public Image Bg;

        [AutoUIInject("Head")]
        public InviteFriendHeadElementView Head;

        [AutoUIInject("WXName")]
        public Text WXName;

        [AutoUIInject("Name/Value")]
        public Text Name;

        [AutoUIInject("Select")]
        public GameObject Select;
        
        [AutoUIInject("QRCodeImage")]
        public Image QRCodeImage;

        /// <summary>
        /// Owner set in Init. Refresh, the handlers and the screenshot all read SelectIndex from
        /// it, so Init must come before any of them.
        /// </summary>
        ShareUIView _uiView;

        int _index;

        ScreenShotUtil _screenShotUtil;

        Vector2 _startPos;

        Vector2 _endPos;

        public void Init(ShareUIView uiView, SpriteId spriteId, int index)
        {
            _uiView = uiView;
            _index = index;
            RSpriteLoader.SetSprite(Bg, spriteId);
            Name.text = "《"+ Singleton<PromoteModel>.Instance.PromoteSdkData.productName + "》";
            WXName.text = ManagerMediator.TextDict.GetString(TextDictType.InviteShareWeChatName, Singleton<PromoteModel>.Instance.GetWeChatName(Singleton<PromoteModel>.Instance.GetNickName()));
            QRCodeImage.sprite = QRCodeUtil.GenerateQRCode(Singleton<PromoteModel>.Instance.ShareUrl);
            ContextEntranceUtils.StaticStartCoroutine(Load());

            _screenShotUtil = new ScreenShotUtil();

            Refresh();


            Click.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                // Tapping the card that is already selected does nothing; tapping another card
                // selects it.
                if(_index == _uiView.SelectIndex)
                {
                    return;
                }
                _uiView.RefreshSelectIndex(_index);
            };
            Click.OnDownDelegate = (GameObject go, PointerEventData data) =>
            {
                _startPos = InputDevice.Instance.GetPosition();
            };
            Click.OnDragDelegate = (GameObject go, PointerEventData data) =>
            {
                _endPos = InputDevice.Instance.GetPosition();
                // Swipe threshold example: start x 300 and drag x 315 differ by 15, which is more
                // than 10. Start minus end is -15, so the previous card is selected.
                if (Mathf.Abs(_startPos.x - _endPos.x) > 10)
                {
                    if (_startPos.x - _endPos.x < 0)
                    {
                        _uiView.RefreshSelectIndex(_uiView.SelectIndex - 1);
                    }
                    else
                    {
                        _uiView.RefreshSelectIndex(_uiView.SelectIndex + 1);
                    }
                }
            };
        }

        public IEnumerator Load()
        {
            yield return Head.LoadHeadIcon(Singleton<PromoteModel>.Instance.GetAvatar());
            // Only the card that is selected when its avatar finishes waits for the owner's open
            // tween and captures. Other cards capture when a later selection reaches them.
            if (_index == _uiView.SelectIndex)
            {
                yield return new WaitUntil(() => _uiView.isOpen == true);
                GetScreenShot();
            }
        }

        public void GetScreenShot()
        {
            // Hides the marker so it is left out of the capture; Refresh in the callback puts it
            // back.
            Select.SetActiveSilent(false);
            _screenShotUtil.GetScreenShot(Bg.rectTransform, (Texture2D texture) =>
            {
                Refresh();
                _uiView.ShareTexture = texture;
                // The sprite always takes a 450 by 800 rectangle from the texture's bottom-left
                // corner, with its pivot at that corner.
                _uiView.Share.sprite = Sprite.Create(texture, new Rect(Vector2.zero, new Vector2(450, 800)), Vector2.zero);
            });
        }

        public void Refresh()
        {
            Select.SetActiveSilent(_uiView.SelectIndex == _index);
        }
    }
}
