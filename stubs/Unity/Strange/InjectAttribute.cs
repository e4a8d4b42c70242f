// Stand-in for strange-ioc's [Inject] attribute (the IoC library is not here): marks a property or field to fill by type, optionally by name.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }

    public InjectAttribute(object n)
    {
        this.name = n;
    }

    public object name { get; set; }
}
