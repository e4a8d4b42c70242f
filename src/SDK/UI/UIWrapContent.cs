using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Scroll list content: builds the list's elements under itself (reusing the ones built before) and
    /// keeps the scroll position (0 = top, 1 = bottom).
    /// </summary>
    public class UIWrapContent : MonoBehaviour
    {
        #region 字段

        private readonly List<GameObject> _elements = new List<GameObject>();

        private Action<GameObject, int> _onInitializeElement;

        private int _count;

        public ScrollRect ScrollRect
        {
            get { return this.GetComponent<ScrollRect>(); }
        }

        /// <summary>
        /// Scroll position 0..1
        /// </summary>
        public float ScrollValue { get; private set; }

        #endregion

        #region 方法

        /// <summary>
        /// Shows count elements cloned from prefab (named "prefab (index)") and initializes each.
        /// </summary>
        public void Init(GameObject prefab, int count, Action<GameObject, int> onInitializeElement, bool isResetPosition)
        {
            this._onInitializeElement = onInitializeElement;
            this._count = count;
            for (int i = 0; i < count; i++)
            {
                if (i >= this._elements.Count || this._elements[i] == null)
                {
                    if (prefab == null)
                    {
                        Debug.LogError("UIWrapContent: no element prefab for " + this.name);
                        this._count = i;
                        break;
                    }
                    GameObject element = Instantiate(prefab, this.transform);
                    element.name = prefab.name + " (" + i + ")";
                    if (i < this._elements.Count)
                    {
                        this._elements[i] = element;
                    }
                    else
                    {
                        this._elements.Add(element);
                    }
                }
                this._elements[i].SetActive(true);
                if (this._onInitializeElement != null)
                {
                    this._onInitializeElement(this._elements[i], i);
                }
            }
            for (int i = this._count; i < this._elements.Count; i++)
            {
                if (this._elements[i] != null)
                {
                    this._elements[i].SetActive(false);
                }
            }
            if (isResetPosition)
            {
                this.ScrollValue = 0;
            }
        }

        /// <summary>
        /// Re-initializes one element.
        /// </summary>
        public void Refresh(int elementIndex)
        {
            if (elementIndex < 0 || elementIndex >= this._count || this._onInitializeElement == null)
            {
                return;
            }
            this._onInitializeElement(this._elements[elementIndex], elementIndex);
        }

        /// <summary>
        /// Scrolls so that the element is at the top (as far as the list allows).
        /// </summary>
        public void SetScrollValue(int elementIndex)
        {
            this.ScrollValue = this._count <= 1 ? 0 : Mathf.Clamp01((float)elementIndex / (this._count - 1));
        }

        #endregion
    }
}
