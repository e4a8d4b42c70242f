// Stand-in for UnityEngine.Events.UnityEventBase (the engine is not here): runtime listeners only, none are serialized.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> listeners = new List<Delegate>();

        protected void AddDelegate(Delegate call)
        {
            if (call != null)
            {
                this.Listeners.Add(call);
            }
        }

        public void RemoveAllListeners()
        {
            this.Listeners.Clear();
        }

        private List<Delegate> Listeners
        {
            get
            {
                if (this.listeners == null)
                {
                    this.listeners = new List<Delegate>();
                }
                return this.listeners;
            }
        }

        // invokes each listener; an exception is logged and the others still run
        protected void InvokeAll(object[] args)
        {
            foreach (Delegate call in this.Listeners.ToArray())
            {
                try
                {
                    call.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }
    }
}
