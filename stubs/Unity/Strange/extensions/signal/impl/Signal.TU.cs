// Stand-in for strange-ioc's Signal<T, U> (the IoC library is not here): a signal with two values.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal<T, U> : BaseSignal
    {
        public event Action<T, U> Listener = null;

        public event Action<T, U> OnceListener = null;

        /// <summary>
        /// strange-ioc also has AddOnce; here one-shot callbacks go on OnceListener.
        /// </summary>
        public void AddListener(Action<T, U> callback)
        {
            this.Listener = AddUnique(this.Listener, callback);
        }

        public void RemoveListener(Action<T, U> callback)
        {
            this.Listener -= callback;
            this.OnceListener -= callback;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T), typeof(U) };
        }

        public void Dispatch(T type1, U type2)
        {
            Action<T, U> once = this.OnceListener;
            this.OnceListener = null;
            Action<T, U> listener = this.Listener;
            if (listener != null)
            {
                listener(type1, type2);
            }
            if (once != null)
            {
                once(type1, type2);
            }
            base.DispatchBase(new object[] { type1, type2 });
        }
    }
}
