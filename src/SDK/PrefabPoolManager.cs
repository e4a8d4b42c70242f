using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Manages object pools by resource path (for scene preloading, see PreloadSceneCommand).
    /// </summary>
    public class PrefabPoolManager
    {
        public enum PrefabPriority
        {
            Medium,
        }

        private readonly Dictionary<string, PrefabPool> _prefabs = new Dictionary<string, PrefabPool>();

        public Dictionary<string, PrefabPool> Prefabs
        {
            get { return this._prefabs; }
        }

        public PrefabPool GetPrefabPool(string resourcePath)
        {
            PrefabPool pool;
            return resourcePath != null && this._prefabs.TryGetValue(resourcePath, out pool) ? pool : null;
        }

        /// <summary>
        /// Creates the pool (or reuses it) and loads the prefab, finishing next frame; then calls onLoaded, or onFailed if loading failed.
        /// </summary>
        public IEnumerator PreloadAsync(string resourcePath, Transform parent, Action<PrefabPool> onLoaded, Action<string> onFailed, bool isActive, int maxCount, PrefabPriority priority, object userData)
        {
            var pool = this.GetPrefabPool(resourcePath) ?? this.NewPrefabPool(resourcePath, parent, onLoaded, onFailed, isActive, maxCount, priority, userData);
            yield return null;
            if (pool.Prefab == null)
            {
                onFailed?.Invoke(resourcePath);
                yield break;
            }

            onLoaded?.Invoke(pool);
        }

        public void DeletePrefabPool(string resourcePath)
        {
            var pool = this.GetPrefabPool(resourcePath);
            if (pool == null)
            {
                return;
            }

            pool.Clear();
            this._prefabs.Remove(resourcePath);
        }

        /// <summary>
        /// Creates and registers a new pool, removing an old one of the same name. Callbacks and userData are used only in PreloadAsync.
        /// </summary>
        public PrefabPool NewPrefabPool(string resourcePath, Transform parent, Action<PrefabPool> onLoaded, Action<string> onFailed, bool isActive, int maxCount, PrefabPriority priority, object userData)
        {
            this.DeletePrefabPool(resourcePath);
            var pool = new PrefabPool(resourcePath, parent, maxCount);
            this._prefabs.Add(resourcePath, pool);
            return pool;
        }
    }
}
