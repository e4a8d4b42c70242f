// Stand-in for UnityEngine.Events.UnityEvent (the engine is not here).
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            this.AddDelegate(call);
        }

        public void Invoke()
        {
            this.InvokeAll(new object[0]);
        }
    }
}
