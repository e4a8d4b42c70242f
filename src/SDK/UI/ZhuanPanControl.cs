using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Turntable pointer: StartTurn spins some full turns and stops on slot section (slots go clockwise, slot 0 at the top),
    /// then hands section to the callback given to Init.
    /// </summary>
    public class ZhuanPanControl : MonoBehaviour
    {
        /// <summary>
        /// Duration of one spin (seconds).
        /// </summary>
        public float SpinTime = 4f;

        private Action<int> _onStop;
        private DG.Tweening.Tween _tween;

        /// <summary>
        /// True while spinning; back to false on stopping (before the callback).
        /// </summary>
        public bool Spinning { get; private set; }

        public void Init(Action<int> onStop)
        {
            _onStop = onStop;
        }

        /// <summary>
        /// Spins turns full turns plus section slots, count being the number of slots; ignored while spinning.
        /// </summary>
        public void StartTurn(int turns, int section, int count)
        {
            if (Spinning || count <= 0)
            {
                return;
            }
            Spinning = true;
            transform.localRotation = Quaternion.Euler(0, 0, 0);
            // Negative z is clockwise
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
