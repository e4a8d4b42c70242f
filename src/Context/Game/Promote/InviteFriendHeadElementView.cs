/*
 * Downloads a friend's avatar from a URL and shows it in the Head image. Init starts LoadHeadIcon
 * through ContextEntranceUtils' static coroutine runner instead of on this view, and the sprite is
 * set once the response arrives.
 */
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteFriendHeadElementView : UIElementView
    {
        [AutoUIInject("Mask/Value")] public Image Head;

        public InviteFriendHeadElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }

        public void Init(string url)
        {
            ContextEntranceUtils.StaticStartCoroutine(LoadHeadIcon(url));
        }

        public IEnumerator LoadHeadIcon(string url)
        {
            // The using block disposes the request after the yield resumes, whether or not the
            // request succeeded.
            using (UnityWebRequest webRequest = UnityWebRequestTexture.GetTexture(url))
            {
                yield return webRequest.SendWebRequest();

                // On a network or HTTP error the image keeps whatever sprite it already had.
                if (!webRequest.isNetworkError && !webRequest.isHttpError)
                {
                    // The sprite takes a fixed 132 by 132 rect from the texture's corner, with a
                    // centred pivot.
                    Sprite sprite = Sprite.Create(DownloadHandlerTexture.GetContent(webRequest), new Rect(0, 0, 132, 132), new Vector2(0.5f, 0.5f));
                    Head.sprite = sprite;
                }
            }
        }
    }
}
