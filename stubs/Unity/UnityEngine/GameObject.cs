// Stand-in for UnityEngine.GameObject (the engine is not here): components, activation, placeholder trees.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] private RectTransform rectTransform;
        [NonSerialized] internal bool activeSelfValue = true;
        // a prefab/asset root (from Resources or a clone under construction): not in the scene, no lifecycle
        [NonSerialized] internal bool isAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.isAsset = asset;
            // Every GameObject in this stub gets a RectTransform as its transform. Unity gives a
            // plain Transform unless a RectTransform is added.
            this.rectTransform = new RectTransform();
            this.rectTransform.gameObject = this;
            this.components.Add(this.rectTransform);
            if (!asset)
            {
                Engine.AddRoot(this);
            }
        }

        /// <summary>Stand-in: this object belongs to a placeholder tree (missing art), see Transform.Find / GetComponent.</summary>
        public bool IsPlaceholder { get; set; }

        public Transform transform
        {
            get { return this.rectTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return this.activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (this.destroyed || !this.activeSelfValue)
                {
                    return false;
                }
                Transform parent = this.rectTransform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active
        {
            get { return this.activeInHierarchy; }
            set { this.SetActive(value); }
        }

        // in the scene (not an asset, not destroyed)
        internal bool InScene
        {
            get
            {
                Transform t = this.rectTransform;
                while (t.parent != null)
                {
                    t = t.parent;
                }
                return !t.gameObject.isAsset && !this.destroyed;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores SetActive here, where Unity throws a
            // MissingReferenceException.
            if (this.destroyed || this.activeSelfValue == value)
            {
                return;
            }
            this.activeSelfValue = value;
            Engine.Refresh(this);
        }

        #region Components
        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
            {
                return this.rectTransform;
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (needed != null && this.components.Find(c => needed.IsInstanceOfType(c)) == null && Placeholders.ConcreteType(needed) != null)
                    {
                        this.AddComponent(Placeholders.ConcreteType(needed));
                    }
                }
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            this.components.Add(component);
            if (this.IsPlaceholder)
            {
                Placeholders.FillFields(component);
            }
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            object found = this.GetComponent(typeof(T));
            return found == null ? default(T) : (T)found;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in this.components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            // Unity's GetComponent never adds anything. Here, a placeholder object that lacks the
            // type gets a component of Placeholders.ConcreteType added and returned.
            if (this.IsPlaceholder && !this.destroyed)
            {
                Type concrete = Placeholders.ConcreteType(type);
                if (concrete != null)
                {
                    return this.AddComponent(concrete);
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return this.components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return this.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return this.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return this.GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            foreach (Transform t in this.rectTransform.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy)
                {
                    continue;
                }
                found.AddRange(t.gameObject.GetComponents(type));
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            object found = this.GetComponentsInParent(typeof(T), false).FirstOrDefault();
            return found == null ? default(T) : (T)found;
        }

        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            for (Transform t = this.rectTransform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    found.AddRange(t.gameObject.GetComponents(type));
                }
            }
            return found.ToArray();
        }
        #endregion
    }
}
