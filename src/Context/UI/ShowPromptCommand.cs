/*
 * One shared Prompt object under the UI root shows the latest text. The static _hideEnumerator
 * holds the single pending hide, which each new prompt stops and replaces, so new text stays up
 * its full time.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Prompt: shows the text on the Prompt under the UI root and hides it after 2 s; a new prompt replaces the old one.
    /// </summary>
    public class ShowPromptCommand : CommandBase
    {
        private const float ShowTime = 2f;

        /// <summary>
        /// Static so the hide started by one Execute can be stopped by the next.
        /// </summary>
        private static IEnumerator _hideEnumerator;

        [Inject]
        public string Content { get; set; }

        [Inject]
        public UIRoot UIRoot { get; set; }

        public override void Execute()
        {
            Transform prompt = UIRoot.transform.Find("Prompt");
            // With no Prompt child under the root, a bare one with a Text is created, and later
            // calls find and reuse it by name.
            if (prompt == null)
            {
                GameObject promptObject = new GameObject("Prompt");
                promptObject.AddComponent<Text>();
                prompt = promptObject.transform;
                prompt.SetParent(UIRoot.transform, false);
            }
            prompt.GetComponent<Text>().text = Content;
            prompt.SetAsLastSibling();
            prompt.gameObject.SetActive(true);
            if (_hideEnumerator != null)
            {
                ContextEntranceUtils.StaticStopCoroutine(_hideEnumerator);
            }
            _hideEnumerator = Hide(prompt.gameObject);
            ContextEntranceUtils.StaticStartCoroutine(_hideEnumerator);
        }

        private static IEnumerator Hide(GameObject prompt)
        {
            yield return new WaitForSeconds(ShowTime);
            // Covers the prompt having been destroyed during the wait.
            if (prompt != null)
            {
                prompt.SetActive(false);
            }
            // Cleared so the next Execute does not try to stop a finished coroutine.
            _hideEnumerator = null;
        }
    }
}
