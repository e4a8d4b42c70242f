// Stand-in for strange-ioc's Signal<T> (the IoC library is not here): a signal with one value.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal<T> : BaseSignal
    {
        public event Action<T> Listener = null;

        public event Action<T> OnceListener = null;

        /// <summary>
        /// strange-ioc also has AddOnce; here one-shot callbacks go on OnceListener.
        /// </summary>
        public void AddListener(Action<T> callback)
        {
            this.Listener = AddUnique(this.Listener, callback);
        }

        public void RemoveListener(Action<T> callback)
        {
            this.Listener -= callback;
            this.OnceListener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T) };
        }

        public void Dispatch(T type1)
        {
            Action<T> once = this.OnceListener;
            this.OnceListener = null;
            Action<T> listener = this.Listener;
            if (listener != null)
            {
                listener(type1);
            }
            if (once != null)
            {
                once(type1);
            }
            base.DispatchBase(new object[] { type1 });
        }
    }
}
