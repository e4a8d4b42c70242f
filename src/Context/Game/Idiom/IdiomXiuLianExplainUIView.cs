using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Shown after a wrong answer in the cultivation quiz: the idiom of the question with its pinyin,
    /// explanation and source. ShowParams: 0 the open IdiomXiuLianUIView (its Data is the question).
    /// </summary>
    public class IdiomXiuLianExplainUIView : IdiomBaseUIView
    {
        #region 字段

        [AutoUIInject("Panel/Idiom")]
        public Text Idiom;
        [AutoUIInject("Panel/PinYin/?", 1, 4)]
        public Text[] PinYins;
        [AutoUIInject("Panel/Explain")]
        public Text Explain;
        [AutoUIInject("Panel/Source")]
        public Text Source;
        [AutoUIInject("Panel/NoExplainHint")]
        public Text NoExplainHint;
        [AutoUIInject("Panel/Ok")]
        public EventTriggerListener Ok;//"Got it" button

        private IdiomXiuLianUIView _view;

        #endregion

        #region 方法

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _view = ShowParams.GetParam<IdiomXiuLianUIView>(0);
            IdiomXiuLianData data = _view.Data;
            LanguageManager.SetText(Idiom, data.Idiom);
            // Pinyin shows only with one syllable per character slot.
            string[] pinyins = string.IsNullOrEmpty(data.PinYin) ? new string[0] : data.PinYins();
            for (int i = 0; i < PinYins.Length; i++)
            {
                LanguageManager.SetText(PinYins[i], pinyins.Length == PinYins.Length ? pinyins[i] : string.Empty);
            }
            GameObjectHelper.SetActiveSilent(Explain.gameObject, data.IsExistExplain);
            GameObjectHelper.SetActiveSilent(Source.gameObject, data.IsExistExplain && !string.IsNullOrEmpty(data.Source));
            GameObjectHelper.SetActiveSilent(NoExplainHint.gameObject, !data.IsExistExplain);
            if (data.IsExistExplain)
            {
                LanguageManager.SetText(Explain, ManagerMediator.TextDict.GetString(TextDictType.IdiomExplain, data.Explain));
                LanguageManager.SetText(Source, ManagerMediator.TextDict.GetString(TextDictType.IdiomSource, data.Source));
            }
            else
            {
                LanguageManager.SetText(NoExplainHint, ManagerMediator.TextDict.GetString(TextDictType.IdiomNoExplainHint));
            }
        }

        /// <summary>
        /// The timer stays stopped: the close prompt offers a video to retry the question or gives
        /// up the round.
        /// </summary>
        public void OkEvent()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomXiuLianCloseTiShi, ShowParams = new object[] { _view } });
        }

        #endregion
    }
}
