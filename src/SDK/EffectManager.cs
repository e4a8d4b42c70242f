using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Effect preloading: loads effect prefabs by resource path with Resources.Load and caches them.
    /// </summary>
    public class EffectManager
    {
        private readonly Dictionary<string, GameObject> _effects = new Dictionary<string, GameObject>();

        public IEnumerator PreloadAsync(string resourcePath)
        {
            if (!this._effects.ContainsKey(resourcePath))
            {
                this._effects[resourcePath] = Resources.Load<GameObject>(resourcePath);
            }

            yield return null;
        }
    }
}
