// Stand-in for UnityEngine.DisallowMultipleComponent (the engine is not here): editor/class marker, no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
