// Stand-in for UnityEngine.Transform (the engine is not here): the hierarchy and parent-relative position/rotation/scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] private Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] private Vector3 localPositionValue = Vector3.zero;
        [NonSerialized] private Quaternion localRotationValue = Quaternion.identity;
        [NonSerialized] private Vector3 localScaleValue = Vector3.one;

        internal Transform()
        {
        }

        #region Hierarchy
        public Transform parent
        {
            get { return this.parentTransform; }
            set { this.SetParent(value, true); }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public void SetParent(Transform parent)
        {
            this.SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == this.parentTransform)
            {
                return;
            }
            for (Transform p = parent; p != null; p = p.parentTransform)
            {
                if (p == this)
                {
                    Debug.LogError("SetParent: a transform cannot be its own ancestor");
                    return;
                }
            }
            Vector3 worldPosition = this.position;
            Quaternion worldRotation = this.rotation;
            Vector3 worldScale = this.lossyScale;
            if (this.parentTransform != null)
            {
                this.parentTransform.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(this.gameObject);
            }
            this.parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                Engine.AddRoot(this.gameObject);
            }
            if (worldPositionStays)
            {
                this.position = worldPosition;
                this.rotation = worldRotation;
                Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
                this.localScaleValue = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            }
            Engine.Refresh(this.gameObject);
        }

        // reparent without keeping world values or lifecycle (Instantiate builds detached trees)
        internal void SetParentRaw(Transform parent)
        {
            this.parentTransform = parent;
            parent.children.Add(this);
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= this.children.Count)
            {
                throw new IndexOutOfRangeException("Transform child out of bounds");
            }
            return this.children[index];
        }

        public Transform Find(string n)
        {
            Transform found = this.FindExisting(n);
            // On a placeholder object, a path that is not found is built from new placeholder
            // children, one per missing part, and the last of them is returned. Unity's Find never
            // creates objects; it returns null.
            if (found == null && this.gameObject.IsPlaceholder && !string.IsNullOrEmpty(n))
            {
                Transform t = this;
                foreach (string part in n.Split('/'))
                {
                    if (part.Length == 0)
                    {
                        continue;
                    }
                    Transform next = t.FindChildNamed(part);
                    if (next == null)
                    {
                        next = Placeholders.CreateChild(t, part).transform;
                    }
                    t = next;
                }
                found = t;
            }
            return found;
        }

        // Find without creating placeholder children
        internal Transform FindExisting(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                t = t.FindChildNamed(part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        private Transform FindChildNamed(string childName)
        {
            foreach (Transform child in this.children)
            {
                if (child.gameObject.name == childName && !child.destroyed)
                {
                    return child;
                }
            }
            return null;
        }

        public int GetSiblingIndex()
        {
            return this.parentTransform == null ? Engine.RootIndex(this.gameObject) : this.parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // In this stub a root keeps its place, unlike Unity, where SetSiblingIndex on a root
            // reorders it among the scene's root objects.
            if (this.parentTransform == null)
            {
                return;
            }
            List<Transform> list = this.parentTransform.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetAsLastSibling()
        {
            this.SetSiblingIndex(int.MaxValue);
        }

        public IEnumerator GetEnumerator()
        {
            return this.children.ToArray().GetEnumerator();
        }

        // this and every descendant, depth first, parents before children
        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in this.children.ToArray())
            {
                foreach (Transform t in child.SelfAndDescendants())
                {
                    yield return t;
                }
            }
        }
        #endregion

        #region Space
        public virtual Vector3 localPosition
        {
            get { return this.localPositionValue; }
            set { this.localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return this.localRotationValue; }
            set { this.localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return this.localScaleValue; }
            set { this.localScaleValue = value; }
        }

        public Vector3 position
        {
            get { return this.parentTransform == null ? this.localPosition : this.parentTransform.TransformPoint(this.localPosition); }
            set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return this.parentTransform == null ? this.localRotationValue : this.parentTransform.rotation * this.localRotationValue; }
            set { this.localRotationValue = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return this.parentTransform == null ? this.localScaleValue : Vector3.Scale(this.parentTransform.lossyScale, this.localScaleValue); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = this.localPosition + this.localRotationValue * Vector3.Scale(this.localScaleValue, p);
            return this.parentTransform == null ? inParent : this.parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = this.parentTransform == null ? p : this.parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(this.localRotationValue) * (inParent - this.localPosition);
            return new Vector3(Div(v.x, this.localScaleValue.x), Div(v.y, this.localScaleValue.y), Div(v.z, this.localScaleValue.z));
        }

        // copies the local values (used by Instantiate)
        internal virtual void CopyFrom(Transform other)
        {
            this.localPositionValue = other.localPositionValue;
            this.localRotationValue = other.localRotationValue;
            this.localScaleValue = other.localScaleValue;
        }
        #endregion
    }
}
