/*
 * Opens UI effects from prefabs under the UI/DynamicEffect/ resource folder, named after the enum
 * value. It records each instance under its name, so Destroy can remove every open instance of
 * that name at once. Open wraps each instance in a UIDynamicEffect whose Play may destroy it on
 * its own; such entries compare equal to null and are pruned on the next Open of the same name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// UI effect manager: Open creates the effect's prefab (under parent, else at the scene root);
    /// Destroy removes every open effect of that name.
    /// </summary>
    public class UIDynamicEffectManager
    {
        private const string EffectResourceFolder = "UI/DynamicEffect/";

        private readonly Dictionary<UIDynamicEffectName, List<GameObject>> _openEffects = new Dictionary<UIDynamicEffectName, List<GameObject>>();

        public UIDynamicEffect Open(UIDynamicEffectName effectName, Transform parent = null)
        {
            // Example: SmokePuff loads the resource at "UI/DynamicEffect/SmokePuff".
            GameObject prefab = Resources.Load<GameObject>(EffectResourceFolder + effectName);
            GameObject effect = Object.Instantiate(prefab, parent);
            effect.name = effectName.ToString();
            List<GameObject> effects;
            if (!this._openEffects.TryGetValue(effectName, out effects))
            {
                effects = new List<GameObject>();
                this._openEffects.Add(effectName, effects);
            }
            // Drops entries already destroyed, for instance by UIDynamicEffect.Play, so the list
            // does not keep growing across Opens.
            effects.RemoveAll(e => e == null);
            effects.Add(effect);
            return new UIDynamicEffect(effect);
        }

        public void Destroy(UIDynamicEffectName effectName)
        {
            List<GameObject> effects;
            if (!this._openEffects.TryGetValue(effectName, out effects))
            {
                return;
            }
            foreach (GameObject effect in effects)
            {
                Object.Destroy(effect);
            }
            // The emptied list stays in the dictionary and is reused by later Opens of this name.
            // Object.Destroy removes the objects at the end of the frame, not at once.
            effects.Clear();
        }
    }
}
