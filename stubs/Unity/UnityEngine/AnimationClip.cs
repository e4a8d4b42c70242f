// Stand-in for UnityEngine.AnimationClip (the engine is not here): a named asset with a length.
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length { get; set; }

        public bool legacy { get; set; } = true;

        public WrapMode wrapMode { get; set; }
    }
}
