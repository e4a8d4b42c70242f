/*
 * Keeps objects keyed by GUID and defers additions and removals to Tick. Add queues an object in
 * _needAdds, and marking an object for destruction only sets IsNeedDestroy. Each Tick first
 * destroys the queued GUIDs, then moves pending objects into _objects, then ticks every live
 * object in ascending GUID order and queues those flagged. An object flagged during one Tick is
 * therefore destroyed at the start of the next. DestroyObjectImmediately skips the queues.
 */
namespace com.bribevex
{
    using System;
    using System.Collections.Generic;

    using com.bribevex.Common;
    using com.bribevex.Utils;

    public abstract class ObjectManager<T> : IObjectManager where T : class, IObject
    {
        /// <summary>
        /// Removing from this dictionary while Tick enumerates its Values would throw, which is why
        /// removals are queued in _needDestroys first.
        /// </summary>
        private readonly SortedDictionary<ulong, T> _objects = new SortedDictionary<ulong, T>();

        private readonly List<ulong> _needDestroys = new List<ulong>();

        private readonly SortedDictionary<ulong, T> _needAdds = new SortedDictionary<ulong, T>();

        public void Tick(float deltaTimeInSecond)
        {
            // An exception from any object is logged, and the rest of this Tick's work is skipped
            // for that frame.
            try
            {
                if (this._objects == null)
                {
                    return;
                }

                if (this._needDestroys.Count > 0)
                {
                    foreach (var guid in this._needDestroys)
                    {
                        if (this._objects.ContainsKey(guid))
                        {
                            var obj = this._objects[guid];
                            this._objects.Remove(guid);
                            this.DestroyObjectReally(obj);
                        }
                    }

                    this._needDestroys.Clear();
                }

                if (this._needAdds.Count > 0)
                {
                    foreach (var pair in this._needAdds)
                    {
                        if (pair.Value != null)
                        {
                            // A pending object whose GUID is already live is logged and not added;
                            // the queue is cleared either way.
                            if (this._objects.ContainsKey(pair.Key))
                            {
                                LogManager.LogError("_objects exist key, ", pair.Key);
                            }
                            else
                            {
                                this._objects.Add(pair.Key, pair.Value);
                            }
                        }
                    }

                    this._needAdds.Clear();
                }

                // Remove only appends to _needDestroys, so the dictionary being enumerated here is
                // not modified.
                foreach (var val in this._objects.Values)
                {
                    if (val != null)
                    {
                        val.Tick(deltaTimeInSecond);
                        if (val.IsNeedDestroy)
                        {
                            this.Remove(val);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void FixedTick(float deltaTimeInSecond)
        {
            foreach (var val in this._objects.Values)
            {
                if (val != null)
                {
                    val.FixedTick(deltaTimeInSecond);
                }
            }
        }

        public T GetObjectByGUID(ulong guid)
        {
            if (!GUID.IsValid(guid))
            {
                return null;
            }

            // Pending objects are found as well, so an object added this frame can be looked up
            // before the next Tick. Invalid GUIDs return null.
            return this._objects.TryGetValue(guid, out var obj) ? obj : this._needAdds.TryGetValue(guid, out obj) ? obj : null;
        }

        public virtual void DestroyObject(ulong guid)
        {
            this.DestroyObject(this.GetObjectByGUID(guid));
        }

        /// <summary>
        /// Only the flag is set here; the object is ticked once more before Tick queues it for
        /// destruction.
        /// </summary>
        public virtual void DestroyObject(T obj)
        {
            if (obj == null)
            {
                return;
            }

            obj.IsNeedDestroy = true;
        }

        public virtual void DestroyObjectImmediately(ulong guid)
        {
            this.DestroyObjectImmediately(this.GetObjectByGUID(guid));
        }

        /// <summary>
        /// The object is destroyed first, and then its GUID is removed from all three collections
        /// so no queued add or removal acts on it later.
        /// </summary>
        public void DestroyObjectImmediately(T obj)
        {
            if (obj == null)
            {
                return;
            }

            this.DestroyObjectReally(obj);
            this._needAdds.Remove(obj.Guid);
            this._needDestroys.Remove(obj.Guid);
            this._objects.Remove(obj.Guid);
        }

        /// <summary>
        /// Live GUIDs come first, then pending ones; objects flagged or queued for destruction are
        /// still included.
        /// </summary>
        public List<ulong> GetAllAliveObjectGuids()
        {
            var guids = ContainerUtils.ToList(this._objects.Keys);
            guids.AddRange(ContainerUtils.ToList(this._needAdds.Keys));
            return guids;
        }

        public List<T> GetAllAliveObjects()
        {
            var objs = ContainerUtils.ToList(this._objects.Values);
            objs.AddRange(ContainerUtils.ToList(this._needAdds.Values));
            return objs;
        }

        /// <summary>
        /// Queued GUIDs are simply cleared, since their objects are among the live objects
        /// destroyed above.
        /// </summary>
        public virtual void Destroy()
        {
            if (this._objects == null)
            {
                return;
            }

            foreach (var obj in this._objects.Values)
            {
                this.DestroyObjectReally(obj);
            }

            this._objects.Clear();

            foreach (var obj in this._needAdds.Values)
            {
                this.DestroyObjectReally(obj);
            }

            this._needAdds.Clear();
            this._needDestroys.Clear();
        }

        /// <summary>
        /// Adding a GUID that is already live or pending destroys the existing object at once. For
        /// example, adding A and then B, both with GUID 7, before a Tick destroys A and leaves B
        /// pending.
        /// </summary>
        protected virtual void Add(T obj)
        {
            if (obj == null)
            {
                return;
            }

            if (this._objects.ContainsKey(obj.Guid) || this._needAdds.ContainsKey(obj.Guid))
            {
                this.DestroyObjectImmediately(this.GetObjectByGUID(obj.Guid));
            }

            this._needAdds.Add(obj.Guid, obj);
        }

        private void Remove(T obj)
        {
            if (obj == null)
            {
                return;
            }

            this._needDestroys.Add(obj.Guid);
        }

        /// <summary>
        /// The flag is set before Destroy runs, so the object already reads as destroyed while it
        /// cleans up.
        /// </summary>
        protected virtual void DestroyObjectReally(T obj)
        {
            if (obj == null)
            {
                return;
            }

            obj.IsNeedDestroy = true;
            obj.Destroy();
        }
    }
}
