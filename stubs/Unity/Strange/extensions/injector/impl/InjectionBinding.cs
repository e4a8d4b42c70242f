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

        /// The value is injected once, when first taken out (as in strange).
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
