using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 按资源路径管理对象池（场景预加载用，见 PreloadSceneCommand）。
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
        /// 建池（已有则沿用）并加载预制体，下一帧结束；完成后回调 onLoaded，加载失败回调 onFailed。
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
        /// 新建一个池并登记，同名旧池先删掉。回调和 userData 只在 PreloadAsync 里用。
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
