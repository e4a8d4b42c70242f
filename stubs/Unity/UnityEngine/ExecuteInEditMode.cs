// Stand-in for UnityEngine.ExecuteInEditMode (the engine is not here): editor/class marker, no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
