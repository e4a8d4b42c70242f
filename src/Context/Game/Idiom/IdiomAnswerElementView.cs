/*
 * A clickable answer tile in the idiom fill-in-the-blank game. Init binds it to the game view, an
 * idiom and one word. Clicking an unused tile calls SetAnswer, which gives the tile to the view's
 * selected blank, marks it used, plays its tween and asks the view to check that blank. Show
 * reverses this by clearing IsUsed and playing the tween backwards, so a used tile ignores clicks
 * until it is shown again.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomAnswerElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;
        [AutoUIInject("Tween/Word")]
        public Text Word;
        [AutoUIInject("Tween")]
        public SDK.Tween Tween;

        IdiomData _data;
        public IdiomWord IdiomWord;
        IdiomFillInTheBlankUIView _view;

        protected override void OnRegister()
        {
            base.OnRegister();
            ViewEventTriggerActions.Add(Click, () =>
            {
                if (IdiomWord.IsUsed == true)
                {
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.WordSign);
                // Beginner state is read before SetAnswer so the click can tell whether this
                // answer opened the guide; only if it did not is the guide cleared with
                // SetBeginnerGuid(-1, false, zero).
                bool isBeginnerBefore = Singleton<IdiomModel>.Instance.IsOpenBeginner;
                SetAnswer();
                if (!isBeginnerBefore && Singleton<IdiomModel>.Instance.IsOpenBeginner)//本次点击触发了新手引导
                {
                    return;
                }
                _view.SetBeginnerGuid(-1, false, Vector2.zero);
            });
        }
        public void Init(IdiomFillInTheBlankUIView view, IdiomData data, IdiomWord word)
        {
            _view = view;
            _data = data;
            IdiomWord = word;

            LanguageManager.SetText(Word, IdiomWord.Word);
            _data.IsAnswer(IdiomWord.Index);
            IdiomWord.IsUsed = false;
            IdiomWord.IsHint = false;
            // Scale is reset to one so a reused tile starts at full size wherever an earlier tween
            // left it.
            Tween.transform.localScale = Vector3.one;
        }
        /// <summary>
        /// Order matters: the selected blank takes this tile first, then the tile is marked used,
        /// then the view checks the selected index; isHint is passed through to the blank.
        /// </summary>
        public void SetAnswer(bool isHint = false)
        {
            _view.SelectedIdiomWord.SetAnswer(this, isHint);
            Hide();
            _view.CheckIdiom(_view.SelectedIndex);
        }
        public void Hide()
        {
            IdiomWord.IsUsed = true;
            Tween.PerformActing();//显示动画
        }
        public void Show()
        {
            IdiomWord.IsUsed = false;
            Tween.PerformReverseActing();
        }
    }
}
