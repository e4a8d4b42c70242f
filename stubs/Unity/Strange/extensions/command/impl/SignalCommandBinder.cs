// Stand-in for strange-ioc's SignalCommandBinder (the IoC library is not here): a signal's dispatch creates, injects and runs its commands.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    public class SignalCommandBinder : ICommandBinder
    {
        private readonly Dictionary<IBaseSignal, CommandBinding> bindings = new Dictionary<IBaseSignal, CommandBinding>();

        public IInjectionBinder injectionBinder { get; set; }

        public ICommandBinding Bind<T>()
        {
            return this.Bind(typeof(T));
        }

        public ICommandBinding Bind(object trigger)
        {
            Type signalType = trigger as Type;
            IBaseSignal signal = signalType != null ? this.GetSignal(signalType) : trigger as IBaseSignal;
            if (signal == null)
            {
                throw new ArgumentException("SignalCommandBinder binds signals only, not " + trigger);
            }
            CommandBinding binding;
            if (!this.bindings.TryGetValue(signal, out binding))
            {
                binding = new CommandBinding();
                this.bindings[signal] = binding;
                signal.AddListener(this.OnDispatch);
            }
            return binding;
        }

        /// Signal type: takes the instance from the injection bindings, binding a singleton if unbound.
        private IBaseSignal GetSignal(Type signalType)
        {
            InjectionBinder binder = this.injectionBinder as InjectionBinder;
            if (binder != null && binder.GetBinding(signalType) == null)
            {
                binder.Bind(signalType).ToSingleton();
            }
            return this.injectionBinder.GetInstance(signalType) as IBaseSignal;
        }

        private void OnDispatch(IBaseSignal signal, object[] args)
        {
            CommandBinding binding;
            if (!this.bindings.TryGetValue(signal, out binding))
            {
                return;
            }
            if (binding.isOneOff)
            {
                this.bindings.Remove(signal);
                signal.RemoveListener(this.OnDispatch);
            }
            List<Type> types = signal.GetTypes();
            foreach (Type commandType in binding.commands.ToArray())
            {
                this.Execute(commandType, types, args);
            }
        }

        private void Execute(Type commandType, List<Type> types, object[] args)
        {
            ICommand command = (ICommand)Activator.CreateInstance(commandType);
            Dictionary<InjectionPoint, object> values = MatchValues(commandType, types, args, this.injectionBinder as InjectionBinder);
            ((Injector)this.injectionBinder.injector).Inject(command, point =>
            {
                object value;
                return values.TryGetValue(point, out value) ? value : Injector.NotSupplied;
            });
            command.Execute();
        }

        /// Gives signal values to the command's [Inject] members by type: exact type first (in order if repeated), then assignable unbound members.
        private static Dictionary<InjectionPoint, object> MatchValues(Type commandType, List<Type> types, object[] args, InjectionBinder binder)
        {
            Dictionary<InjectionPoint, object> values = new Dictionary<InjectionPoint, object>();
            // Repeated value types fill matching [Inject] members one per value, in order, and a
            // second pass lets a subtype value fill a base-typed member that has no binding;
            // strange instead throws when a signal carries two values of the same type.
            bool[] used = new bool[types.Count];
            List<InjectionPoint> points = Injector.GetPoints(commandType);
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (InjectionPoint point in points)
                {
                    if (values.ContainsKey(point))
                    {
                        continue;
                    }
                    if (pass == 1 && binder != null && binder.GetBinding(point.Type) != null)
                    {
                        continue;
                    }
                    for (int i = 0; i < types.Count; i++)
                    {
                        bool match = pass == 0 ? point.Type == types[i] : point.Type.IsAssignableFrom(types[i]);
                        if (!used[i] && match)
                        {
                            used[i] = true;
                            values[point] = args != null && i < args.Length ? args[i] : null;
                            break;
                        }
                    }
                }
            }
            return values;
        }
    }
}
