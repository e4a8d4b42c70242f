// Stand-in for UnityEngine.AudioListener (the engine is not here): global volume/pause values.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;

        public static bool pause { get; set; }
    }
}
