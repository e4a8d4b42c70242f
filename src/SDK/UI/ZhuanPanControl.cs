using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 转盘指针: StartTurn 转几整圈后停在第 section 格 (格子顺时针排, 第 0 格在正上方),
    /// 停下时把 section 交给 Init 给的回调.
    /// </summary>
    public class ZhuanPanControl : MonoBehaviour
    {
        /// <summary>
        /// 转一次的时长 (秒)
        /// </summary>
        public float SpinTime = 4f;

        private Action<int> _onStop;
        private DG.Tweening.Tween _tween;

        /// <summary>
        /// 正在转时为 true, 停下 (回调之前) 变回 false
        /// </summary>
        public bool Spinning { get; private set; }

        public void Init(Action<int> onStop)
        {
            _onStop = onStop;
        }

        /// <summary>
        /// turns 整圈加上 section 格, count 为格子总数; 转动中再调用无效.
        /// </summary>
        public void StartTurn(int turns, int section, int count)
        {
            if (Spinning || count <= 0)
            {
                return;
            }
            Spinning = true;
            transform.localRotation = Quaternion.Euler(0, 0, 0);
            // z 轴负方向为顺时针
            float angle = turns * 360f + section * 360f / count;
            _tween = transform.DORotate(new Vector3(0, 0, -angle), SpinTime, RotateMode.FastBeyond360)
                .SetEase(Ease.OutSine)
                .OnComplete(() =>
                {
                    _tween = null;
                    Spinning = false;
                    if (_onStop != null)
                    {
                        _onStop(section);
                    }
                });
        }

        private void OnDestroy()
        {
            if (_tween != null)
            {
                _tween.Kill();
                _tween = null;
            }
            Spinning = false;
        }
    }
}
