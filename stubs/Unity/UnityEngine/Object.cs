// Stand-in for UnityEngine.Object (the engine is not here): names, Unity's "destroyed equals null", Instantiate/Destroy.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId = 1;

        [NonSerialized] internal bool destroyed;
        [NonSerialized] private int instanceId = nextInstanceId++;
        [NonSerialized] private string objectName = "";

        public virtual string name
        {
            // A destroyed object still returns its name here, while Unity throws when name is read
            // on a destroyed object.
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        // Instantiate of a non-GameObject asset: a shallow copy with its own id
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)this.MemberwiseClone();
            copy.instanceId = nextInstanceId++;
            copy.destroyed = false;
            return copy;
        }

        public override string ToString()
        {
            return this.name + " (" + this.GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && this.destroyed);
        }

        public override int GetHashCode()
        {
            return this.instanceId;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.destroyed;
            bool yNull = ReferenceEquals(y, null) || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        #region Destroy
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            Engine.QueueDestroy(obj, t);
        }

        /// <summary>
        /// Unity moves the object into its DontDestroyOnLoad scene, but here it stays where it is.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // one scene only: nothing to keep across loads
        }
        #endregion

        #region Instantiate

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays, null, null);
        }
        #endregion
    }
}
