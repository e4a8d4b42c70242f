using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Object pool for one prefab: Spawn reuses a despawned instance or instantiates one; Despawn hides it and returns it to the pool.
    /// The prefab is loaded by resource path with Resources.Load.
    /// </summary>
    public class PrefabPool
    {
        private readonly List<GameObject> _despawned = new List<GameObject>();
        private readonly List<GameObject> _spawned = new List<GameObject>();
        private readonly Transform _parent;
        private readonly int _maxCount;
        private GameObject _prefab;

        internal PrefabPool(string name, Transform parent, int maxCount)
        {
            this.Name = name;
            this._parent = parent;
            this._maxCount = maxCount;
        }

        public string Name { get; private set; }

        internal GameObject Prefab
        {
            get { return this._prefab ?? (this._prefab = Resources.Load<GameObject>(this.Name)); }
        }

        /// <summary>
        /// Takes an instance and calls onSpawn next frame, or with null if the prefab failed to load. A null parent means the pool's parent.
        /// </summary>
        public IEnumerator SpawnAsync(bool isActive, Transform parent, Action<GameObject> onSpawn)
        {
            yield return null;
            GameObject go = null;
            while (this._despawned.Count > 0 && go == null)
            {
                go = this._despawned[this._despawned.Count - 1];
                this._despawned.RemoveAt(this._despawned.Count - 1);
            }

            if (go == null && this.Prefab != null && (this._maxCount <= 0 || this._spawned.Count < this._maxCount))
            {
                go = UnityEngine.Object.Instantiate(this.Prefab);
            }

            if (go != null)
            {
                go.transform.SetParent(parent ?? this._parent);
                go.SetActive(isActive);
                this._spawned.Add(go);
            }

            onSpawn?.Invoke(go);
        }

        public void Despawn(GameObject go)
        {
            if (go == null || !this._spawned.Remove(go))
            {
                return;
            }

            go.SetActive(false);
            this._despawned.Add(go);
        }

        internal void Clear()
        {
            foreach (var go in this._spawned)
            {
                if (go != null)
                {
                    UnityEngine.Object.Destroy(go);
                }
            }

            foreach (var go in this._despawned)
            {
                if (go != null)
                {
                    UnityEngine.Object.Destroy(go);
                }
            }

            this._spawned.Clear();
            this._despawned.Clear();
        }
    }
}
