// Stand-in for UnityEngine.Component (the engine is not here): a part of a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] private GameObject owner;

        public GameObject gameObject
        {
            get { return this.owner; }
            internal set { this.owner = value; }
        }

        public Transform transform
        {
            get { return this.owner == null ? null : this.owner.transform; }
        }

        public override string name
        {
            get { return this.owner == null ? base.name : this.owner.name; }
            set
            {
                if (this.owner != null)
                {
                    this.owner.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get { return this.owner.tag; }
            set { this.owner.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return this.owner.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return this.owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return this.owner.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return this.owner.GetComponent(type);
        }

        public bool TryGetComponent<T>(out T component)
        {
            return this.owner.TryGetComponent(out component);
        }

        public T[] GetComponents<T>()
        {
            return this.owner.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return this.owner.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return this.owner.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return this.owner.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return this.owner.GetComponentInChildren(type);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return this.owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return this.owner.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            this.owner.GetComponentsInChildren(includeInactive, result);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return this.owner.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return this.owner.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>()
        {
            return this.owner.GetComponentsInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            return this.owner.GetComponentsInParent<T>(includeInactive);
        }
    }
}
