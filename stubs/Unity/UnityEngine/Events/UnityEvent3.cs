// Stand-in for UnityEngine.Events.UnityEvent<T0, T1, T2> (the engine is not here).
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            this.AddDelegate(call);
        }

        public void RemoveListener(UnityAction<T0, T1, T2> call)
        {
            this.RemoveDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            this.InvokeAll(new object[] { arg0, arg1, arg2 });
        }
    }
}
