using System.Collections;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Model animation component (for the old tank models). There are no animation or effect assets here, so preloading animations and showing or hiding effects do nothing.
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
