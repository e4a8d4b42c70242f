// Stand-in for UnityEngine.HideInInspector (the engine is not here): inspector decoration, no effect.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
