// Stand-in for strange-ioc's Signal (the IoC library is not here): a signal without values.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal : BaseSignal
    {
        public event Action Listener = null;

        public event Action OnceListener = null;

        /// <summary>
        /// strange-ioc also has AddOnce; here one-shot callbacks go on OnceListener.
        /// </summary>
        public void AddListener(Action callback)
        {
            this.Listener = AddUnique(this.Listener, callback);
        }

        public void RemoveListener(Action callback)
        {
            this.Listener -= callback;
            this.OnceListener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type>();
        }

        public void Dispatch()
        {
            Action once = this.OnceListener;
            this.OnceListener = null;
            Action listener = this.Listener;
            if (listener != null)
            {
                listener();
            }
            if (once != null)
            {
                once();
            }
            base.DispatchBase(new object[0]);
        }
    }
}
