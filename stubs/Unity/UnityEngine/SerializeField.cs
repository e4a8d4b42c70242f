// Stand-in for UnityEngine.SerializeField (the engine is not here): marks a private field JsonUtility/Instantiate copy.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
