// Stand-in for strange-ioc's Injector (the IoC library is not here): fills [Inject] properties and fields from its binder.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class Injector : IInjector
    {
        /// supply returns this to mean "not supplied by me".
        internal static readonly object NotSupplied = new object();

        private static readonly Dictionary<Type, List<InjectionPoint>> pointCache = new Dictionary<Type, List<InjectionPoint>>();

        private readonly InjectionBinder binder;

        internal Injector(InjectionBinder binder)
        {
            this.binder = binder;
        }

        /// <summary>
        /// Only [Inject] fields and properties are set here: no constructor is injected and no
        /// [PostConstruct] method is called afterwards, unlike strange, which runs those once
        /// injection is done.
        /// </summary>
        public object Inject(object target)
        {
            return this.Inject(target, null);
        }

        /// supply gives values first (signal values, the view itself); the rest come from bindings by type and name.
        internal object Inject(object target, Func<InjectionPoint, object> supply)
        {
            if (target == null)
            {
                return null;
            }
            foreach (InjectionPoint point in GetPoints(target.GetType()))
            {
                object value = supply != null ? supply(point) : NotSupplied;
                if (value == NotSupplied)
                {
                    value = this.binder.GetInstance(point.Type);
                }
                point.Set(target, value);
            }
            return target;
        }

        /// Subclass members first, in declaration order.
        internal static List<InjectionPoint> GetPoints(Type type)
        {
            lock (pointCache)
            {
                List<InjectionPoint> points;
                if (pointCache.TryGetValue(type, out points))
                {
                    return points;
                }
                points = new List<InjectionPoint>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (PropertyInfo property in t.GetProperties(flags))
                    {
                        if (property.GetCustomAttribute<InjectAttribute>(false) != null && property.CanWrite)
                        {
                            points.Add(new InjectionPoint { Type = property.PropertyType, Property = property });
                        }
                    }
                    foreach (FieldInfo field in t.GetFields(flags))
                    {
                        if (field.GetCustomAttribute<InjectAttribute>(false) != null && !field.IsInitOnly)
                        {
                            points.Add(new InjectionPoint { Type = field.FieldType, Field = field });
                        }
                    }
                }
                pointCache[type] = points;
                return points;
            }
        }
    }
}
