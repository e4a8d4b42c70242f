// Stand-in for UnityEngine.Component (the engine is not here): a part of a GameObject.
using System;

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

        public T GetComponent<T>()
        {
            return this.owner.GetComponent<T>();
        }

        /// <summary>
        /// Unity's parameterless overload, which skips inactive children, is absent here.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return this.owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return this.owner.GetComponentInParent<T>();
        }
    }
}
