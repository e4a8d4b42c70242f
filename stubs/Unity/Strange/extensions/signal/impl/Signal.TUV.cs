// Stand-in for strange-ioc's Signal<T, U, V> (the IoC library is not here): a signal with three values.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class Signal<T, U, V> : BaseSignal
    {
        public event Action<T, U, V> Listener = null;

        public event Action<T, U, V> OnceListener = null;

        public void AddListener(Action<T, U, V> callback)
        {
            this.Listener = AddUnique(this.Listener, callback);
        }

        public void AddOnce(Action<T, U, V> callback)
        {
            this.OnceListener = AddUnique(this.OnceListener, callback);
        }

        public void RemoveListener(Action<T, U, V> callback)
        {
            this.Listener -= callback;
            this.OnceListener -= callback;
        }

        public override void RemoveAllListeners()
        {
            base.RemoveAllListeners();
            this.Listener = null;
            this.OnceListener = null;
        }

        public override List<Type> GetTypes()
        {
            return new List<Type> { typeof(T), typeof(U), typeof(V) };
        }

        public void Dispatch(T type1, U type2, V type3)
        {
            Action<T, U, V> once = this.OnceListener;
            this.OnceListener = null;
            Action<T, U, V> listener = this.Listener;
            if (listener != null)
            {
                listener(type1, type2, type3);
            }
            if (once != null)
            {
                once(type1, type2, type3);
            }
            base.DispatchBase(new object[] { type1, type2, type3 });
        }

        public override void Dispatch(object[] args)
        {
            this.Dispatch(Arg<T>(args, 0), Arg<U>(args, 1), Arg<V>(args, 2));
        }
    }
}
