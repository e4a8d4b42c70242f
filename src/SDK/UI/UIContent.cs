/*
 * Keeps a pool of clones of one prefab under this object. Init shows and initializes the first
 * count clones, creating new ones only past the pool's end, then hides the rest. A later call with
 * a smaller count reuses the existing clones instead of destroying them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Simple list: Init clones count elements of a prefab under this object (reusing earlier ones)
    /// and initializes each.
    /// </summary>
    public class UIContent : MonoBehaviour
    {
        private readonly List<GameObject> _elements = new List<GameObject>();

        public void Init(string prefabPath, int count, Action<GameObject, int> onInitializeElement)
        {
            // The prefab is loaded on every call, even when no new clone is needed. A missing
            // prefab matters only once the pool has to grow.
            GameObject prefab = Resources.Load<GameObject>(prefabPath);
            for (int i = 0; i < count; i++)
            {
                if (i >= this._elements.Count)
                {
                    if (prefab == null)
                    {
                        Debug.LogError("UIContent: no prefab " + prefabPath);
                        // Example: with a pool of 2 and count 4, elements 0 and 1 are initialized,
                        // then this logs and returns, so the hiding loop below does not run.
                        return;
                    }
                    GameObject element = Instantiate(prefab, this.transform);
                    element.name = prefab.name + " (" + i + ")";
                    this._elements.Add(element);
                }
                this._elements[i].SetActive(true);
                if (onInitializeElement != null)
                {
                    onInitializeElement(this._elements[i], i);
                }
            }
            // Example: with a pool of 5 and count 3, elements 3 and 4 are deactivated but kept. A
            // count of 0 hides every element.
            for (int i = count; i < this._elements.Count; i++)
            {
                this._elements[i].SetActive(false);
            }
        }
    }
}
