/*
 * Shows one idiom row on the success screen. Refresh displays the idiom at index from the data and
 * sets the row's click to open the view's explanation panel and mask for that idiom. When the data
 * has no explanation level data, the panel is refreshed with null, which leads to its
 * no-explanation state.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomElementView : AutoInjectUI
    {
        [AutoUIInject("Idiom")]
        public Text Idiom;
        [AutoUIInject(true)]
        public EventTriggerListener Click;

        IdiomData _idiomData;

        public void Refresh(IdiomFillInTheBlankSuccessUIView view, int index, IdiomData idiomData)
        {
            _idiomData = idiomData;
            // Null data logs an error and leaves the text and click handler from any earlier
            // Refresh in place.
            if (_idiomData == null)
            {
                LogManager.LogError("IdiomElementView _idiomData == null");
                return;
            }
            LanguageManager.SetText(Idiom, idiomData.Idioms[index]);
            // The delegate is assigned rather than added, so repeated Refresh calls keep a single
            // handler; it captures view, index and idiomData from this call.
            Click.OnClickDelegate = (GameObject go, UnityEngine.EventSystems.PointerEventData data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                IdiomExplainLevelData explainLevelData = _idiomData.IdiomExplainLevelData;
                if (_idiomData.IdiomExplainLevelData == null)
                {
                    view.IdiomExplainView.Refresh(idiomData.Idioms[index], null);
                    view.IdiomExplainMask.SetActiveSilent(true);
                    view.IdiomExplainView.RectTransform.gameObject.SetActiveSilent(true);
                }
                else
                {
                    view.IdiomExplainView.Refresh(idiomData.Idioms[index], explainLevelData.GetIdiomExplainData(idiomData.Idioms[index]));
                    view.IdiomExplainMask.SetActiveSilent(true);
                    view.IdiomExplainView.RectTransform.gameObject.SetActiveSilent(true);
                }
            };
        }
    }
}
