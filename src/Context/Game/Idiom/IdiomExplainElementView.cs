/*
 * A panel that shows an idiom, its four pinyin slots and its explanation. Refresh first clears the
 * native ad and shows it again. It then shows either the scrollable explanation or a
 * no-explanation hint, depending on whether data exists and reports an explanation. Pinyin is
 * filled only when exactly four syllables come back; null data or any other count blanks all four
 * slots.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomExplainElementView : UIElementView
    {
        [AutoUIInject("Idiom")]
        public Text Idiom;
        /// <summary>
        /// Indexed 0 to 3 below, so it must hold at least four entries.
        /// </summary>
        [AutoUIInject("PinYin/?", 1, 4)]
        public Text[] PinYins;
        [AutoUIInject("ExplainScrollView/Viewport/Content")]
        public RectTransform ExplainRectTransform;
        [AutoUIInject("ExplainScrollView/Viewport/Content/ExplainContent")]
        public Text ExplainContent;
        [AutoUIInject("NoExplainHint")]
        public Text NoExplainHint;
        [AutoUIInject("Cancel")]
        public EventTriggerListener Cancel;
        public IdiomExplainElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(string idiom, IdiomExplainData data)
        {
            IdiomSDKManager.cleanNative();
            Singleton<IdiomModel>.Instance.ShowNative(300);
            LanguageManager.SetText(Idiom, idiom);
            // These two conditions are exact complements, so exactly one of the explanation and
            // the hint is visible.
            ExplainRectTransform.gameObject.SetActiveSilent(data != null && data.IsExistExplain == true);
            NoExplainHint.gameObject.SetActiveSilent(data == null || data.IsExistExplain == false);
            LanguageManager.SetText(NoExplainHint, ManagerMediator.TextDict.GetString(TextDictType.IdiomNoExplainHint));
            if (data == null)
            {
                for (int i = 0; i < 4; i++)
                {
                    LanguageManager.SetText(PinYins[i], string.Empty);
                }
                return;
            }
            string[] pinyins = data.PinYins();
            // Example: a three-syllable result goes to the else branch and blanks every slot.
            if (pinyins.Length > 0 && pinyins.Length == 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    LanguageManager.SetText(PinYins[i], pinyins[i]);
                }
            }
            else
            {

                for (int i = 0; i < 4; i++)
                {
                    LanguageManager.SetText(PinYins[i], string.Empty);
                }
            }
            if (data.IsExistExplain == true)
            {

                LanguageManager.SetText(ExplainContent, data.Explain);
                // The content's children are re-sorted vertically after the new text is set.
                ExplainRectTransform.SortChildrenPositionVertically(true);
            }
        }
    }
}
