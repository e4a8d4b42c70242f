// Stand-in for strange-ioc's InjectionBinder (the IoC library is not here): type to value, singleton or new instance.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinder : IInjectionBinder
    {
        private readonly List<InjectionBinding> bindings = new List<InjectionBinding>();

        private readonly Injector _injector;

        /// Cross-context bindings live here; searched when a key is not found locally.
        internal InjectionBinder crossContextBinder;

        public InjectionBinder()
        {
            this._injector = new Injector(this);
        }

        public IInjector injector
        {
            get { return this._injector; }
        }

        public IInjectionBinding Bind<T>()
        {
            return this.Bind(typeof(T));
        }

        /// A later binding overrides an earlier one (same type, same name).
        public IInjectionBinding Bind(Type key)
        {
            InjectionBinding binding = new InjectionBinding(key);
            this.bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>()
        {
            object instance = this.GetInstance(typeof(T));
            return instance == null ? default(T) : (T)instance;
        }

        public object GetInstance(Type key)
        {
            InjectionBinding binding = this.GetBinding(key);
            if (binding == null)
            {
                // No binding: a concrete class gets a new instance, an interface/abstract class null, a value type its default
                return this.Create(key);
            }
            if (binding.hasValue)
            {
                if (binding.toInject)
                {
                    binding.toInject = false;
                    this._injector.Inject(binding.value);
                }
                return binding.value;
            }
            Type type = binding.valueType ?? binding.key;
            if (binding.isSingleton)
            {
                if (binding.singleton == null)
                {
                    binding.singleton = New(type);
                    this._injector.Inject(binding.singleton);
                }
                return binding.singleton;
            }
            return this.Create(type);
        }

        internal InjectionBinding GetBinding(Type key)
        {
            for (int i = this.bindings.Count - 1; i >= 0; i--)
            {
                InjectionBinding binding = this.bindings[i];
                if (binding.key == key)
                {
                    return binding;
                }
            }
            return this.crossContextBinder != null && this.crossContextBinder != this ? this.crossContextBinder.GetBinding(key) : null;
        }

        private object Create(Type type)
        {
            object instance = New(type);
            if (instance != null && !type.IsValueType)
            {
                this._injector.Inject(instance);
            }
            return instance;
        }

        /// Engine objects (MonoBehaviour etc.) cannot be new'd, so they get null.
        private static object New(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters
                || typeof(UnityEngine.Object).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            return Activator.CreateInstance(type);
        }
    }
}
