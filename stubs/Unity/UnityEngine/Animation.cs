// Stand-in for UnityEngine.Animation (the engine is not here): no clips; playing changes nothing.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool Play()
        {
            return true;
        }

        public void Stop()
        {
        }
    }
}
