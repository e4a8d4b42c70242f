// Stand-in for strange-ioc's reflected injection point (the IoC library is not here): one [Inject] property or field.
using System;
using System.Reflection;

namespace strange.extensions.injector.impl
{
    internal class InjectionPoint
    {
        public Type Type;
        public PropertyInfo Property;
        public FieldInfo Field;

        public void Set(object target, object value)
        {
            if (this.Property != null)
            {
                this.Property.SetValue(target, value);
            }
            else
            {
                this.Field.SetValue(target, value);
            }
        }
    }
}
