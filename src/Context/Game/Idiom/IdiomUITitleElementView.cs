/*
 * Top bar that shows stamina and gold from IdiomModel, with a countdown to the next stamina point.
 * Refresh writes both values, then either shows the full label or registers a per-tick callback
 * with CountDownTimeManager under timeKey. On each tick the callback asks the model to apply
 * recovered stamina and redraws the value and the time left. Clicking the stamina icon opens the
 * get-stamina screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomUITitleElementView : UIElementView
    {
        #region 字段
        
        /// <summary>
        /// 体力
        /// </summary>
        [AutoUIInject("TiLi/Icon")]
        public Transform TiLiIcon;
        [AutoUIInject("TiLi/Value")]
        public LinkImageText TiLiValue;
        [AutoUIInject("TiLi/State")]
        public LinkImageText TiLiState;
        [AutoUIInject("TiLi/EventIcon")]
        public  EventTriggerListener GetTiLi;

        /// <summary>
        /// 金币
        /// </summary>
        [AutoUIInject("Gold/Value")]
        public LinkImageText GoldValue;

        #endregion

        #region 构造函数

        public IdiomUITitleElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
           : base(elementViewTransform, onClickDelegate)
        {
        }

        #endregion

        #region 方法
        
        /// <summary>
        /// timeKey names the countdown entry registered with CountDownTimeManager.
        /// </summary>
        public void Refresh(string timeKey)
        {
            LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
            LanguageManager.SetText(GoldValue, Singleton<IdiomModel>.Instance.Gold.ToString());
            if (Singleton<IdiomModel>.Instance.IsMaxTiLi)
            {
                //体力满了
                LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
            }
            else
            {
                // The countdown starts from RemainRecoverTiLiTime, the model's time until stamina
                // is full. The callback receives the remaining time as pTime.
                Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(timeKey, Singleton<IdiomModel>.Instance.RemainRecoverTiLiTime, (int pTime) =>
                    {
                        // At zero the model is updated once more, and the full label and value are
                        // written directly without computing a next-point time.
                        if (pTime <= 0)
                        {
                            //恢复体力完成
                            Singleton<IdiomModel>.Instance.SetTiLiAndStartRecoverTime();
                            LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
                            LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
                        }
                        else
                        {
                            // On each tick the model credits any recovered stamina and restarts
                            // its recovery timer, so the value shown rises while the count runs.
                            Singleton<IdiomModel>.Instance.SetTiLiAndStartRecoverTime();
                            LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
                            if (Singleton<IdiomModel>.Instance.IsMaxTiLi)
                            {
                                LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
                                // Once stamina fills mid-count, the entry under the key
                                // this.ToString() is removed and no time label is written.
                                Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(this.ToString());
                                return;
                            }
                            //离下一次加体力的时间
                            int nextTime = Singleton<IdiomModel>.Instance.RemainRecoverOneTiLiTime(pTime);
                            LanguageManager.SetText(TiLiState, SystemTimeManager.GetTimeHourMinuteSecondFormat(nextTime));
                        }
                    });
            }
            // The handler is assigned rather than added, so calling Refresh again replaces it
            // instead of stacking another.
            GetTiLi.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                GetTiLiEvent();
            };
        }

        /// <summary>
        /// 获得体力
        /// </summary>
        public void GetTiLiEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomGetTiLi });
        }
        #endregion
    }
}
