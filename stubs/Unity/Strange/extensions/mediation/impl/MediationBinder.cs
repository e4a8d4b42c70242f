// Stand-in for strange-ioc's MediationBinder (the IoC library is not here): injects a view, adds and registers its mediators.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        private readonly Dictionary<IView, List<Mediator>> mediators = new Dictionary<IView, List<Mediator>>(ReferenceEqualityComparer.Instance);

        public IInjectionBinder injectionBinder { get; set; }

        public IMediationBinding Bind<T>()
        {
            return this.Bind(typeof(T));
        }

        public IMediationBinding Bind(Type viewType)
        {
            MediationBinding binding;
            if (!this.bindings.TryGetValue(viewType, out binding))
            {
                binding = new MediationBinding(viewType);
                this.bindings[viewType] = binding;
            }
            return binding;
        }

        public void Trigger(MediationEvent evt, IView view)
        {
            if (view == null)
            {
                return;
            }
            switch (evt)
            {
                case MediationEvent.AWAKE:
                    this.MapView(view);
                    break;
                case MediationEvent.DESTROYED:
                    this.UnmapView(view);
                    break;
            }
        }

        private void MapView(IView view)
        {
            if (this.mediators.ContainsKey(view))
            {
                return;
            }
            List<Mediator> list = new List<Mediator>();
            this.mediators[view] = list;
            Injector injector = (Injector)this.injectionBinder.injector;
            injector.Inject(view);

            Type viewType = view.GetType();
            MediationBinding binding = null;
            // The loop walks up from the view's own type to its base types until one has a
            // binding, so a binding made for a base view type also serves its subclasses;
            // strange-ioc looks the binding up by the view's own type only.
            for (Type t = viewType; t != null && binding == null; t = t.BaseType)
            {
                this.bindings.TryGetValue(t, out binding);
            }
            MonoBehaviour mono = view as MonoBehaviour;
            if (binding == null || mono == null)
            {
                return;
            }
            foreach (Type mediatorType in binding.mediators)
            {
                Mediator mediator = (Mediator)mono.gameObject.AddComponent(mediatorType);
                // The view is injected into the mediator by its concrete type (and its bound type and base view types)
                injector.Inject(mediator, point =>
                {
                    bool isView = point.Type == binding.viewType
                        || (typeof(IView).IsAssignableFrom(point.Type) && point.Type.IsAssignableFrom(viewType));
                    return isView ? view : Injector.NotSupplied;
                });
                list.Add(mediator);
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        private void UnmapView(IView view)
        {
            List<Mediator> list;
            if (!this.mediators.Remove(view, out list))
            {
                return;
            }
            foreach (Mediator mediator in list)
            {
                mediator.OnRemove();
            }
        }
    }
}
