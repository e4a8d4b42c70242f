// Stand-in for strange-ioc's MediationBinding (the IoC library is not here): the mediators one view type gets.
using System;
using System.Collections.Generic;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.impl
{
    public class MediationBinding : IMediationBinding
    {
        internal readonly Type viewType;

        internal readonly List<Type> mediators = new List<Type>();

        internal MediationBinding(Type viewType)
        {
            this.viewType = viewType;
        }

        public IMediationBinding To<T>()
        {
            this.mediators.Add(typeof(T));
            return this;
        }
    }
}
