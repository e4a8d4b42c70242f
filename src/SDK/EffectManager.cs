using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 特效预加载：按资源路径用 Resources.Load 把特效预制体载入并缓存。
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
