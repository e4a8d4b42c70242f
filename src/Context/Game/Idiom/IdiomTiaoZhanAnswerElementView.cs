/*
 * Holds one selectable answer tile of the IdiomTiaoZhanMain panel. Init binds the tile to the
 * owning main view, the level data and one IdiomWord, and resets its used and hint flags. A click
 * on an unused tile moves its word into the main view's selected blank, hides the tile with its
 * tween, and has the main view check the idioms through the selected index.
 */
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanAnswerElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;

        [AutoUIInject("Tween/Word")]
        public Text Word;

        [AutoUIInject("Tween")]
        public SDK.Tween Tween;

        IdiomData _data;
        public IdiomWord IdiomWord;

        IdiomTiaoZhanMainUIView _view;

        protected override void OnRegister()
        {
            base.OnRegister();

            ViewEventTriggerActions.Add(Click, () =>
            {
                // Used tiles ignore clicks, so one word cannot fill two blanks at once.
                if (IdiomWord.IsUsed)
                    return;

                ManagerMediator.AudioManager.PlayAudio(AudioId.WordSign);
                SetAnswer();
            });
        }

        public void Init(IdiomTiaoZhanMainUIView view, IdiomData data, IdiomWord word)
        {
            _view = view;
            _data = data;

            IdiomWord = word;

            LanguageManager.SetText(Word, IdiomWord.Word);

            _data.IsAnswer(IdiomWord.Index);
            IdiomWord.IsUsed = false;
            IdiomWord.IsHint = false;

            Tween.transform.localScale = Vector3.one;
        }

        public void SetAnswer(bool isHint = false)
        {
            // The blank is filled and the tile marked used before CheckIdiom runs, so the check
            // sees the placed word.
            _view.SelectedIdiomWord.SetAnswer(this, isHint);
            Hide();

            _view.CheckIdiom(_view.SelectedIndex);
        }

        public void Hide()
        {
            // IsUsed is what both the click guard and ToHint's search of unused tiles test.
            IdiomWord.IsUsed = true;
            Tween.PerformActing();
        }

        public void Show()
        {
            IdiomWord.IsUsed = false;
            Tween.PerformReverseActing();
        }
    }
}
