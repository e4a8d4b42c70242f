// Stand-in for UnityEngine.AudioClip (the engine is not here): a name only, no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }
}
