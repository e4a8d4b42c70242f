using System.Collections;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 模型动作组件（旧坦克模型用）。这里没有动作和特效资源，所以预加载动作、显示和隐藏特效都无事可做。
    /// </summary>
    public class UDFAnimation : MonoBehaviour
    {
        public IEnumerator PreloadBattleAnimationsAsync()
        {
            yield break;
        }

        public IEnumerator PreloadAsync(AnimationId[] animationIds)
        {
            yield break;
        }

        public IEnumerator PreloadEffectShowAsync(AnimationId[] animationIds)
        {
            yield break;
        }

        public void PreloadEffectHide()
        {
        }
    }
}
