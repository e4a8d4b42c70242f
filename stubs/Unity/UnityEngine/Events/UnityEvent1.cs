// Stand-in for UnityEngine.Events.UnityEvent<T0> (the engine is not here).
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0)
        {
            this.InvokeAll(new object[] { arg0 });
        }
    }
}
