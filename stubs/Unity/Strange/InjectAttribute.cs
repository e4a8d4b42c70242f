// Stand-in for strange-ioc's [Inject] attribute (the IoC library is not here): marks a property or field to fill by type.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }
}
