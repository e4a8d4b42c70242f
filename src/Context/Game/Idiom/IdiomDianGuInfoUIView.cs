/*
 * Shows one idiom's detail: four icons, the pinyin and characters with gathered counts, the reward
 * state and the explanatory texts; it also grants the reward. InitAfterShow takes the template and
 * the list view from the show parameters, in the order the list row sends them, draws the
 * per-character state with Refresh and then fills the texts. Refresh decides from the model's data
 * whether to play the one-off completion effect. GetReward updates the model, then redraws this
 * panel and, when one is held, the list view, so both follow the new counts.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuInfoUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public SDK.UI.EventTriggerListener Quit;

        // ---------------------------------------------------------------
        [AutoUIInject("Panel/Icons/Icon?", 1, 4)]
        public Image[] Icons;

        [AutoUIInject("Panel/Icons/Icon?", 1, 4)]
        public SDK.Tween[] IconTweens;

        [AutoUIInject("Panel/Lines")]
        public SDK.Tween Lines;

        // ---------------------------------------------------------------
        [AutoUIInject("Panel/PinYin/?", 1, 4)]
        public Text[] PinYins;

        [AutoUIInject("Panel/Words/Word?", 1, 4)]
        public Image[] WordBgs;

        [AutoUIInject("Panel/Words/Word?/Value", 1, 4)]
        public Text[] Words;

        [AutoUIInject("Panel/Words/Word?/Nums", 1, 4)]
        public GameObject[] NumBg;

        [AutoUIInject("Panel/Words/Word?/Nums/Value", 1, 4)]
        public Text[] Nums;

        // ---------------------------------------------------------------
        [AutoUIInject("Panel/Reward")]
        public Image RewardBg;

        [AutoUIInject("Panel/Reward/Get")]
        public SDK.UI.EventTriggerListener GetButton;

        [AutoUIInject("Panel/Reward/First")]
        public GameObject First;

        [AutoUIInject("Panel/Reward/NotFirst")]
        public GameObject NotFirst;

        // ---------------------------------------------------------------
        [AutoUIInject("Panel/Explain")]
        public Text Idiom;

        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content")]
        public RectTransform ExplainRectTransform;

        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/Explain")]
        public Text Explain;
        
        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/Source")]
        public Text Source;

        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/DianGu")]
        public Text DianGu;

        /// <summary>
        /// Set by Refresh, and true when no data exists yet. GetReward uses it to choose between
        /// the fixed reward and the table reward.
        /// </summary>
        private bool _isFirstReward;

        private TableTemplateDianGuWord _template;

        private IdiomDianGuUIView _view;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            this._template = this.ShowParams.GetParam<TableTemplateDianGuWord>(0);
            this._view = this.ShowParams.GetParam<IdiomDianGuUIView>(1);
            this.Refresh();
            LanguageManager.SetText(this.Idiom, this._template.Idiom);
            LanguageManager.SetText(this.Explain, ManagerMediator.TextDict.GetString(TextDictType.IdiomExplain, this._template.Explain));
            LanguageManager.SetText(this.Source, ManagerMediator.TextDict.GetString(TextDictType.IdiomSource, this._template.Source));
            LanguageManager.SetText(this.DianGu, ManagerMediator.TextDict.GetString(TextDictType.IdiomDianGu, this._template.DianGu));
            RectTransformHelper.SortChildrenPositionVertically(this.ExplainRectTransform, true);
        }

        private void Refresh()
        {
            RoleSetting.IdiomDianGuData data = null;
            var dic = IdiomModel.Instance.IdiomActivity.IdiomDianGuDictionary;
            bool isCollected = false;
            // This follows the same rule as the list row: true only when every count is above
            // zero, and false when the template has no entry.
            var isCollect = true;
            if (dic.ContainsKey(this._template.TemplateId))
            {
                data = dic[this._template.TemplateId];
                isCollected = data.IsCollected;
                for (int i = 0; i < data.WordNums.Count; i++)
                {
                    if (data.WordNums[i] <= 0)
                    {
                        isCollect = false;
                    }
                }
            }
            else
            {
                isCollect = false;
            }
            for (int i = 0; i < this.Icons.Length; i++)
            {
                // A slot counts as not gathered when there is no data or its count is zero or
                // less. Once isCollected is set, the icons use the full artwork for every slot
                // regardless.
                var isMoRen = data == null || data.WordNums[i] <= 0;
                RSpriteLoader.SetSprite(this.Icons[i], isCollected || !isMoRen ? Model.IdiomActivity.DianGuIcon(this._template.Icon, i + 1) : MoRenIcon(i + 1));
                // The pinyin is split on single spaces and slot i takes piece i, so the string
                // needs at least four pieces; for example, "a b c d" puts "c" in slot 2.
                LanguageManager.SetText(this.PinYins[i], this._template.PinYin.Split(' ')[i]);
                this.PinYins[i].color = isMoRen ? Color.gray : Color.black;
                RSpriteLoader.SetSprite(this.WordBgs[i], isMoRen ? SpriteId.WoZiDiSe_Huikuang : SpriteId.WoZiDiSe_HeiKuang);
                LanguageManager.SetText(this.Words[i], this._template.Idiom[i].ToString());
                this.Words[i].color = isMoRen ? Color.gray : Color.black;
                GameObjectHelper.SetActiveSilent(this.NumBg[i], !isMoRen);
                if (!isMoRen)
                {
                    // Counts are shown only for gathered slots; for the others the count
                    // background is hidden.
                    this.Nums[i].text = ManagerMediator.TextDict.GetString(TextDictType.Multiply, data.WordNums[i]);
                }
            }
            this._isFirstReward = data == null ? true : data.IsFirstReward;
            // The get button appears only when all four counts are positive.
            GameObjectHelper.SetActiveSilent(this.GetButton.gameObject, isCollect);
            GameObjectHelper.SetActiveSilent(this.First, this._isFirstReward);
            GameObjectHelper.SetActiveSilent(this.NotFirst, !this._isFirstReward);
            if (!this._isFirstReward)
            {
                // Only the x position changes: -99 when the get button is visible and -38 when it
                // is not, while y is kept.
                this.NotFirst.transform.localPosition = new Vector2(isCollect ? -99 : -38, this.NotFirst.transform.localPosition.y);
            }
            // The completion effect plays only for a collected template whose data still has
            // IsFirstGet set. Otherwise Lines is shown while the template is not collected and
            // hidden once it is.
            if ((data == null || true == data.IsFirstGet) && isCollected)
            {
                this.CollectedEffect();
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Lines.gameObject, !isCollected);
            }
            RSpriteLoader.SetSprite(this.RewardBg, isCollect ? SpriteId.JiangLiDi_Lv : SpriteId.JiangLiDi_Hui);
        }

        // 刚刚集满 特效展示
        private void CollectedEffect()
        {
            for (int i = 0; i < Icons.Length; i++)
            {
                // The icons fade out over 0.55 s. The delayed action below starts the fade back in
                // at the same 0.55 s mark and takes 0.4 s, so the icons disappear and return
                // within about 0.95 s.
                PlayAlpha(Icons[i], 1f, 0f, 0.55f);
            }
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                for (int i = 0; i < Icons.Length; i++)
                {
                    PlayAlpha(Icons[i], 0f, 1f, 0.4f);
                }
            }, 0.55f);
            GameObjectHelper.SetActiveSilent(Lines.gameObject, true);
            Lines.PerformActing();
            // The last effect's stop handler is replaced, so repeated effects do not stack them.
            Lines.OnStop.RemoveAllListeners();
            Lines.OnStop.AddListener(() =>
            {
                GameObjectHelper.SetActiveSilent(Lines.gameObject, false);
                Lines.KillActing();
            });
            // The template is passed to the model as soon as the effect starts, not when it ends.
            Model.IdiomActivity.SetIdiomDianGuDictionaryFirstGet(this._template);
        }

        private void PlayAlpha(Image icon, float start, float end, float time)
        {
            TweenBase.DoValueActing((float value) =>
            {
                // Only alpha follows the tween; r, g and b are read back from the current colour
                // at each step.
                icon.color = new Vector4(icon.color.r, icon.color.g, icon.color.b, value);
            }, start, end, time, Ease.Linear);
        }

        private string MoRenIcon(int index)
        {
            // Builds the sprite name for a not-gathered slot from its 1-based index; for example,
            // index 3 gives Image_ShouJi_ZheDang3.
            return string.Format("Image_ShouJi_ZheDang{0}", index);
        }

        public void GetReward()
        {
            int itemId = -1;
            float count = -1;
            // The first reward is fixed at item 4 with count 10. Later rewards come from the table
            // row whose id the model returns.
            if (this._isFirstReward)
            {
                itemId = 4;
                count = 10;
            }
            else
            {
                var rewardId = Model.IdiomActivity.GetDianGuRewardTemplateId();
                var template = ManagerMediator.DataManager.GetTableData<TableTemplateDianGu>(rewardId);
                if (null == template)
                {
                    // If the row is missing, no success panel opens and the model is left
                    // unchanged.
                    return;
                }
                itemId = template.ItemId;
                count = template.Count;
            }
            var param = new OpenUICommand.CommandParam();
            param.UIName = UIDefine.Name.IdiomGetSomethingSuccess;
            param.ShowParams = new object[] { itemId, count };
            UISignalManager.Instance.OpenUISignal.Dispatch(param);
            // The model updates come after the success panel is requested, and Refresh follows
            // them so this panel redraws from the updated data.
            Model.IdiomActivity.SetIdiomDianGuDictionaryFirstGetReward(this._template);
            Model.IdiomActivity.SetIdiomDianGuDictionaryWordNum(this._template);
            Refresh();
            // Rebuilds the list so its rows match the new counts; this is skipped when no list
            // view is held.
            if (this._view != null)
            {
                this._view.Init();
            }
        }
    }
}
