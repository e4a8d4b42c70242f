using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// An open UI effect (what UIDynamicEffectManager.Open returns): Play runs it for PlayTime
    /// seconds of engine time, from one transform to another if given, then calls onComplete with
    /// the effect object and destroys it.
    /// </summary>
    public class UIDynamicEffect
    {
        private const float PlayTime = 0.5f;

        public GameObject GameObject { get; private set; }

        public UIDynamicEffect(GameObject effect)
        {
            this.GameObject = effect;
        }

        public void Play(Action<GameObject> onComplete, Action<GameObject> onStart = null, Transform from = null, Transform to = null)
        {
            GameObject effect = this.GameObject;
            if (from != null)
            {
                effect.transform.position = from.position;
            }
            if (onStart != null)
            {
                onStart(effect);
            }
            float elapsed = 0;
            Action<float> updating = null;
            updating = (float deltaTime) =>
            {
                elapsed += deltaTime;
                if (elapsed < PlayTime)
                {
                    return;
                }
                Engine.Updating -= updating;
                if (effect != null && to != null)
                {
                    effect.transform.position = to.position;
                }
                if (onComplete != null)
                {
                    onComplete(effect);
                }
                Object.Destroy(effect);
            };
            Engine.Updating += updating;
        }
    }
}
