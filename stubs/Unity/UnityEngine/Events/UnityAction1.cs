// Stand-in for UnityEngine.Events.UnityAction<T0> (the engine is not here).
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
