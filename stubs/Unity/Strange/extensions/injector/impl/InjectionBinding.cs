// Stand-in for strange-ioc's InjectionBinding (the IoC library is not here): what one type resolves to.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        internal readonly Type key;
        internal Type valueType;
        internal object value;
        internal bool hasValue;
        internal bool toInject;
        internal bool isSingleton;
        internal object singleton;

        internal InjectionBinding(Type key)
        {
            this.key = key;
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
    }
}
