// Stand-in for strange-ioc's BaseSignal (the IoC library is not here): untyped listeners, used by the command binder.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        /// Called on any dispatch, with the signal itself and its values.
        public event Action<IBaseSignal, object[]> BaseListener = null;

        public event Action<IBaseSignal, object[]> OnceBaseListener = null;

        /// <summary>
        /// strange-ioc's BaseSignal has a public Dispatch(object[]); here dispatching untyped
        /// values is protected.
        /// </summary>
        protected void DispatchBase(object[] args)
        {
            Action<IBaseSignal, object[]> once = this.OnceBaseListener;
            this.OnceBaseListener = null;
            Action<IBaseSignal, object[]> listener = this.BaseListener;
            if (listener != null)
            {
                listener(this, args);
            }
            if (once != null)
            {
                once(this, args);
            }
        }

        public virtual List<Type> GetTypes()
        {
            return new List<Type>();
        }

        public void AddListener(Action<IBaseSignal, object[]> callback)
        {
            this.BaseListener = AddUnique(this.BaseListener, callback);
        }

        public void RemoveListener(Action<IBaseSignal, object[]> callback)
        {
            this.BaseListener -= callback;
            this.OnceBaseListener -= callback;
        }

        /// Adds the same callback only once.
        protected static T AddUnique<T>(T listeners, T callback) where T : Delegate
        {
            if (callback == null)
            {
                return listeners;
            }
            if (listeners != null)
            {
                foreach (Delegate d in listeners.GetInvocationList())
                {
                    if (d.Equals(callback))
                    {
                        return listeners;
                    }
                }
            }
            return (T)Delegate.Combine(listeners, callback);
        }
    }
}
