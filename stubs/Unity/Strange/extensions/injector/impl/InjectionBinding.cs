// Stand-in for strange-ioc's InjectionBinding (the IoC library is not here): what one type (and name) resolves to.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private readonly InjectionBinder binder;

        internal readonly Type key;
        internal object name;
        internal Type valueType;
        internal object value;
        internal bool hasValue;
        internal bool toInject;
        internal bool isSingleton;
        internal object singleton;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
        }

        public IInjectionBinding To<T>()
        {
            return this.To(typeof(T));
        }

        public IInjectionBinding To(Type type)
        {
            this.valueType = type;
            return this;
        }

        /// 值在第一次取出时注入一次 (和 strange 一样)
        public IInjectionBinding ToValue(object value)
        {
            this.value = value;
            this.hasValue = true;
            this.toInject = true;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            this.isSingleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            this.name = name;
            return this;
        }

        /// 其他上下文也能取到这个绑定
        public IInjectionBinding CrossContext()
        {
            this.binder.AddCrossContext(this);
            return this;
        }
    }
}
