/*
 * Loading screen whose progress bar follows the scene load task queue. The progress value is
 * static, so it carries over between view instances. Refresh resets it to 0 unless SceneModel asks
 * to keep it. Each update raises it to the queue's processed percent and never lowers it. When
 * preloading is already complete, showing the view also picks a random background pair and a
 * random hint from the loading tables.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class SceneLoadingUIView : SceneBaseUIView
    {
        [AutoUIInject]
        public Slider Slider;
        [AutoUIInject(new string[] { "Bg/BackgroundLeft" })]
        public Image BackgroundLeft;
        [AutoUIInject(new string[] { "Bg/BackgroundRight" })]
        public Image BackgroundRight;
        [AutoUIInject]
        public Text Tip;
        /// <summary>
        /// Static so progress survives a reshow when NextIsNotResetScrollValue is true.
        /// </summary>
        private static float _percent;

        protected override void AfterInitAfterShow()
        {
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            this.Refresh(Singleton<SceneModel>.Instance.NextIsNotResetScrollValue);
            // When IsNextVersion is true, the slider is hidden.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                this.Slider.gameObject.SetActiveSilent(false);
            }
            if (Singleton<SceneModel>.Instance.IsPreloadComplete)
            {
                int tableRowCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateLoading>(null);
                // Random.Range with ints excludes the maximum, so the row index runs from 0 to
                // rowCount-1.
                int index = UnityEngine.Random.Range(0, tableRowCount);
                TableTemplateLoading tableDataByLine = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateLoading>(index, null);
                RSpriteLoader.SetSprite(this.BackgroundLeft, tableDataByLine.IconLeft, false, null);
                RSpriteLoader.SetSprite(this.BackgroundRight, tableDataByLine.IconRight, false, null);
                int textRowCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateLoadingText>(null);
                int textIndex = UnityEngine.Random.Range(0, textRowCount);
                TableTemplateLoadingText loadingText = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateLoadingText>(textIndex, null);
                this.Tip.text = loadingText.Hint;
            }
        }

        public void Refresh(bool nextIsNotResetScrollValue)
        {
            if (!nextIsNotResetScrollValue)
            {
                _percent = 0f;
            }
            this.UpdateProgress(_percent);
        }

        private void UpdateProgress(float percent)
        {
            // Truncates to a whole percent and caps at 100. For example, 0.457 gives 45 and a
            // slider value of 0.45, while 1.2 gives 120, capped to 100, which is 1.0.
            this.Slider.value = Math.Min((long) (percent * 100f), 100) * 0.01f;
        }

        protected override void UpdateView(float deltaTimeInSecond)
        {
            if (Singleton<SceneModel>.Instance.LoadSceneTaskQueue != null)
            {
                // Math.Max keeps the bar from moving back when the queue's percent is lower than
                // the stored value.
                _percent = Math.Max(_percent, Singleton<SceneModel>.Instance.LoadSceneTaskQueue.ProcessedPercent);
                this.UpdateProgress(_percent);
            }
        }
    }
}
